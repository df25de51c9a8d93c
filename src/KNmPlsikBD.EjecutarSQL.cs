namespace KNmPlsikBD
{
    partial class KNmPlsik
    {
        #region IKNmPlsik Members
        /// <summary>
        /// Ejecuta un comando sql ya sea de actualización o de selección.
        /// </summary>
        /// <param name="pDataIN"></param>
        /// <param name="pDataOUT"></param>
        /// <param name="pStError"></param>
        /// <returns></returns>
        public int EjecutarSQL(object pDataIN, out object pDataOUT, out string pStError)
        {
            try
            {
                object[] pmData = (object[])pDataIN;
                object[] pmData1;
                // On connection loss or timeout the session is rebuilt but the statement is not
                // sent again, since an update may already have run on the server.
                int ls_retorno = this.com.EjecutarSQL(pmData, out pmData1, out pStError);
                pDataOUT = pmData1;
                return ls_retorno;
            }
            catch (System.ServiceModel.FaultException e)
            {
                throw new System.Runtime.InteropServices.COMException(e.Message);
            }
            catch (System.ServiceModel.CommunicationException e)
            {
                InicializaServer();
                throw new System.Runtime.InteropServices.COMException(e.GetType().FullName + "  " + Message);
            }
            catch (System.TimeoutException e)
            {
                InicializaServer();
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
