namespace KNmPlsikBD
{
    partial class KNmPlsik
    {
        #region IKNmPlsik Members
        public void AsignaEmpresa(object pDataIN)
        {
            try
            {
                // A DBNull or non-array argument fails this cast and is reported with the
                // exception type name and message.
                object[] pmData = (object[])pDataIN;
                this.com.AsignaEmpresa(pmData);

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
