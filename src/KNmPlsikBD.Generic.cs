namespace KNmPlsikBD
{
    partial class KNmPlsik
    {

        #region IKNmPlsik Members

        /// <summary>
        /// Procedimiento genérico
        /// </summary>
        /// <param name="pDataIN"></param>
        /// <param name="pDataOUT"></param>
        /// <returns></returns>
        public int Generic(object pDataIN, out object pDataOUT)
        {
            object[] pmData;
            // A COM caller passing no data arrives as DBNull; it is replaced by a one-element
            // array holding an empty string so the service still gets an array.
            if (pDataIN is System.DBNull)
            {
                pmData = new object[1];
                pmData[0] = "";
            }
            else
            {
                pmData = (object[])pDataIN;
            }
            try
            {
                object[] datos;
                int ls_retorno = this.com.Generic(pmData, out datos);
                pDataOUT = datos;
                return ls_retorno;
            }
            catch (System.ServiceModel.FaultException e)
            {
                throw new System.Runtime.InteropServices.COMException(e.Message);
            }
            catch (System.ServiceModel.CommunicationException e)
            {
                // Connection loss and timeout are not retried here; the type name is joined
                // straight to the inactivity message with no separator.
                throw new System.Runtime.InteropServices.COMException(e.GetType().FullName + Message);
            }
            catch (System.TimeoutException e)
            {
                throw new System.Runtime.InteropServices.COMException(e.GetType().FullName + Message);
            }
            catch (System.Exception e)
            {
                throw new System.Runtime.InteropServices.COMException(e.GetType().FullName + e.Message);
            }
        }
        #endregion
    }
}
