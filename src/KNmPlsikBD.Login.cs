namespace KNmPlsikBD
{
    partial class KNmPlsik
    {
        #region IKNmPlsik Members

        /// <summary>
        /// Procedimiento para validar los datos de ingreso al sistema.
        /// </summary>
        /// <param name="p_data_in"></param>
        /// <param name="p_data_out"></param>
        /// <param name="p_txtError"></param>
        /// <returns></returns>
        public int ProgramLogin(object p_data_in, out object p_data_out, out string p_txtError)
        {
            try
            {
                // Stored before the call so a later reconnect can log in again with the same
                // payload, even if this attempt fails.
                g_data_in = p_data_in;
                object[] data_in = (object[])p_data_in;
                object[] pmData;
                // Throws InvalidCastException, reported as COMException, when the caller passes
                // anything other than an array.
                int ls_retorno_login = this.com.ProgramLogin(data_in, out pmData, out p_txtError);
                p_data_out = pmData;
                return ls_retorno_login;
            }
            catch (System.ServiceModel.FaultException e)
            {
                throw new System.Runtime.InteropServices.COMException(e.Message);
            }
            catch (System.ServiceModel.CommunicationException e)
            {
                // Connection loss and timeout are not thrown here: the caller gets 0 with the
                // message, which InicializaServer does not read as failure.
                p_data_out = 0;
                p_txtError = e.Message;
                return 0;
            }
            catch (System.TimeoutException e)
            {
                p_data_out = 0;
                p_txtError = e.Message;
                return 0;
            }
            catch (System.Exception e)
            {
                throw new System.Runtime.InteropServices.COMException(e.Message);
            }
        }
        #endregion

    }
}
