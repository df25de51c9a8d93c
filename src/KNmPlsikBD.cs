namespace KNmPlsikBD
{
    /// <summary>
    /// Componente AppServer NPlsik - KACTUS apto para versiones de Delphi 5 y superiores
    /// </summary>
    [System.Runtime.InteropServices.Guid("AB940DF0-D817-449A-BD3E-6F0AFAAF3F48")]
    [System.Runtime.InteropServices.ComVisible(true)]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.AutoDual)]
    [System.Runtime.InteropServices.ProgId("KNmPlsikBD.KNmPlsik")]
    public partial class KNmPlsik : Midas.IAppServer, IKNmPlsik, System.IDisposable
    {
        public KNmPlsik()
        {
        }
        #region Server

        private string Message = "El tiempo de inactividad ha sido superado, por favor ingrese nuevamente";
        private ServiceReference.IBridgeService com;
        private object g_data_in;
        private object g_data_out;
        private string g_Txterror;
        private string g_host;
        private string g_port;

        /// <summary>
        /// Reconnects with the last saved endpoint values and replays the last login payload;
        /// Set_Appserver and a prior ProgramLogin must have run, or the replay sends null data.
        /// </summary>
        private void InicializaServer()
		{
			Set_Appserver(g_host, g_port);
			// A login result of 1 is treated as failure here and surfaced to the COM caller with
			// the server's error text.
			if (ProgramLogin(g_data_in, out g_data_out, out g_Txterror) == 1)
			{
				throw new System.Runtime.InteropServices.COMException(g_Txterror);
			}
		}

		/// <summary>
		/// Replaces the channel, aborting the previous one; the two values are kept so
		/// InicializaServer can rebuild the same connection later.
		/// </summary>
		public void Set_Appserver(string host, string port)
		{
            g_host = host;
            g_port = port;
            if (com != null)
                ((System.ServiceModel.IClientChannel)com).Abort();
            com= new KactusDiscovery.ServiceWrapper<ServiceReference.IBridgeService>(host, port).Channel;
        }



        private void OnChannelFaulted(object sender, System.EventArgs e)
        {
        }

        #region IDisposable Members

        /// <summary>
        /// A faulted WCF channel throws on Close, so it is aborted instead; a channel that was
        /// never created is skipped.
        /// </summary>
        public void Dispose()
        {
            if (com != null)
            {
                if (((System.ServiceModel.IClientChannel)com).State == System.ServiceModel.CommunicationState.Faulted)
                {
                    ((System.ServiceModel.IClientChannel)com).Abort();
                }
                else
                {
                    ((System.ServiceModel.ICommunicationObject)(com)).Close();
                }
            }
        }
        #endregion
        #endregion Server
    }

    [System.Runtime.InteropServices.Guid("5FC7D23D-9893-453D-8C92-0FF33F2115FD")]
    [System.Runtime.InteropServices.ComVisible(true)]
    public interface IKNmPlsik
    {
        #region Server

        /// <summary>
        /// COM callers must invoke this before any other member, since every call goes through the
        /// channel it creates.
        /// </summary>
        void Set_Appserver(string host, string port);
        #endregion Server
        #region Login

        int ProgramLogin(object p_data_in, out object p_data_out, out string p_txtError);
        #endregion Login
        #region Generic

        int Generic(object pDataIN, out object pDataOUT);
        #endregion Generic
        #region BuscarFechaServidor

        System.DateTime BuscarFechaServidor();
        #endregion BuscarFechaServidor
        #region ActualizarSalidas

        void ActualizarSalidas(string pStCodProg);
        #endregion ActualizarSalidas
        #region BuscarPathProgramaArreglo
                
        void BuscarPathProgramaArreglo(object pArrPrograma, string pStParams, string pStTipUsua, string pStCodUsua, out object pDataOUT);
        #endregion BuscarPathProgramaArreglo
        #region GenerarRMT

        int GenerarRMT(object pDataIN);
        #endregion GenerarRMT
        #region AsignaEmpresa

        void AsignaEmpresa(object pDataIN);
        #endregion AsignaEmpresa
        #region EjecutarSQL

        int EjecutarSQL(object pDataIN, out object pDataOUT, out string pStError);
        #endregion EjecutarSQL
    }
}
