namespace KNmPlsikBD
{
    partial class KNmPlsik
    {
        #region IKNmPlsik Members

        /// <summary>
        /// Busca fecha en el servidor.
        /// </summary>
        /// <returns></returns>
        public System.DateTime BuscarFechaServidor()
        {
            try
            {
                // No reconnect is attempted; any failure reaches the COM caller as a COMException.
                return this.com.BuscarFechaServidor();
            }
            catch (System.ServiceModel.FaultException e)
            {
                throw new System.Runtime.InteropServices.COMException(e.Message);
            }
            catch (System.ServiceModel.CommunicationException e)
            {
                throw new System.Runtime.InteropServices.COMException(e.GetType().FullName + "  " + Message);
            }
            catch (System.TimeoutException e)
            {
                throw new System.Runtime.InteropServices.COMException(e.GetType().FullName + "  " + Message);
            }
            catch (System.Exception e)
            {
                throw new System.Runtime.InteropServices.COMException(e.GetType().FullName + "  " + e.Message);
            }
        }
        #endregion
    }
}
