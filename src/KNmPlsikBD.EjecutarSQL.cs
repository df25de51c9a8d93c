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
                // On connection loss or timeout the session is rebuilt and the statement sent once
                // more, so an update that reached the server may run twice.
                int ls_retorno = this.com.EjecutarSQL(pmData, out pmData1, out pStError);
                pDataOUT = pmData1;
                return ls_retorno;
            }
            catch (System.ServiceModel.FaultException e)
            {
                throw new System.Runtime.InteropServices.COMException(e.Message);
            }
            catch (System.ServiceModel.CommunicationException)
            {
                // If the retry fails again, that exception escapes the catch block unwrapped, not
                // as the COMException of the other paths.
                InicializaServer();
                object[] pmData = (object[])pDataIN;
                object[] pmData1;
                int ls_retorno = this.com.EjecutarSQL(pmData, out pmData1, out pStError);
                pDataOUT = pmData1;
                return ls_retorno;
            }
            catch (System.TimeoutException)
            {
                InicializaServer();
                object[] pmData2 = (object[])pDataIN;
                object[] pmData3;
                int ls_retorno1 = this.com.EjecutarSQL(pmData2, out pmData3, out pStError);
                pDataOUT = pmData3;
                return ls_retorno1;
            }
            catch (System.Exception e)
            {
                throw new System.Runtime.InteropServices.COMException(e.GetType().FullName + "  " + e.Message);
            }
        }
        #endregion
    }
}
