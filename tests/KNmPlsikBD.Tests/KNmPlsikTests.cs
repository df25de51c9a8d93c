using System;
using System.Runtime.InteropServices;
using System.ServiceModel;
using Xunit;

namespace KNmPlsikBD.Tests
{
    /// <summary>
    /// Drives KNmPlsik as its COM client does, against the stand-in server hosted in this process.
    /// </summary>
    public class KNmPlsikTests : IDisposable
    {
        private readonly int port;
        private ServiceHost host;
        /// <summary>
        /// xUnit builds a new instance per test, so each test gets its own client and its own
        /// in-process server.
        /// </summary>
        private readonly KNmPlsik plsik = new KNmPlsik();

        public KNmPlsikTests()
        {
            // Binding to port 0 lets the OS pick a free loopback port. Stopping the listener frees
            // that port for the service host to open.
            System.Net.Sockets.TcpListener listener = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
            listener.Start();
            port = ((System.Net.IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            host = BridgeServer.BridgeService.Open(port);
        }

        public void Dispose()
        {
            plsik.Dispose();
            // plsik.Dispose may already have run in the Dispose test, so it must tolerate a second
            // call.
            host.Abort();
        }

        private int Login(string clave, out object dataOut, out string txtError)
        {
            plsik.Set_Appserver("localhost", port.ToString());
            return plsik.ProgramLogin(new object[] { "usuario", clave }, out dataOut, out txtError);
        }

        private void Login()
        {
            object dataOut;
            string txtError;
            Assert.Equal(0, Login("clave", out dataOut, out txtError));
        }

        /// <summary>
        /// Closing the host drops every server session, with its login and provider list. Reopening
        /// on the same port makes the client's next call meet a lost connection, not a refused one.
        /// </summary>
        private void RestartServer()
        {
            host.Close();
            host = BridgeServer.BridgeService.Open(port);
        }

        [Fact]
        public void ProgramLogin_ReturnsUserFromServer()
        {
            object dataOut;
            string txtError;
            Assert.Equal(0, Login("clave", out dataOut, out txtError));
            Assert.Equal(new object[] { "usuario" }, dataOut);
            Assert.Equal("", txtError);
        }

        [Fact]
        public void Set_Appserver_AgainOpensNewSession()
        {
            Login();
            // A second Set_Appserver leaves the client on a session with no login, so the server
            // refuses the next call.
            plsik.Set_Appserver("localhost", port.ToString());
            COMException e = Assert.Throws<COMException>(() => plsik.BuscarFechaServidor());
            Assert.Equal("Sesión no iniciada", e.Message);
        }

        [Fact]
        public void Generic_SendsArrayAndDBNullAsEmptyItem()
        {
            Login();
            object dataOut;
            Assert.Equal(2, plsik.Generic(new object[] { "a", 7 }, out dataOut));
            Assert.Equal(new object[] { "a", 7 }, dataOut);
            // A DBNull argument reaches the server as a one-item array holding an empty string,
            // which the server echoes back.
            Assert.Equal(1, plsik.Generic(DBNull.Value, out dataOut));
            Assert.Equal(new object[] { "" }, dataOut);
        }

        [Fact]
        public void BuscarFechaServidor_ReturnsServerDate()
        {
            Login();
            Assert.InRange(plsik.BuscarFechaServidor(), DateTime.Now.AddMinutes(-1), DateTime.Now.AddMinutes(1));
        }

        [Fact]
        public void ActualizarSalidas_AsignaEmpresa_ReachServer()
        {
            Login();
            plsik.ActualizarSalidas("NOM001");
            plsik.AsignaEmpresa(new object[] { "EMP01", "x" });
        }

        [Fact]
        public void BuscarPathProgramaArreglo_ReturnsPathPerProgram()
        {
            Login();
            // The server runs in this process, so this variable is what it reads. Resetting it in
            // finally keeps it unset for the other tests.
            Environment.SetEnvironmentVariable("PATHPROG", "/opt/kactus");
            try
            {
                object dataOut;
                plsik.BuscarPathProgramaArreglo(new object[] { "NM01", "NM02" }, "", "A", "usuario", out dataOut);
                // Path.Combine uses the platform separator, so these expected strings hold only
                // where that separator is '/'.
                Assert.Equal(new object[] { "/opt/kactus/NM01.exe", "/opt/kactus/NM02.exe" }, dataOut);
            }
            finally
            {
                Environment.SetEnvironmentVariable("PATHPROG", null);
            }
        }

        [Fact]
        public void GenerarRMT_ReturnsServerCount()
        {
            Login();
            Assert.Equal(3, plsik.GenerarRMT(new object[] { "a", "b", "c" }));
        }

        [Fact]
        public void EjecutarSQL_ReturnsServerData()
        {
            Login();
            object dataOut;
            string error;
            Assert.Equal(0, plsik.EjecutarSQL(new object[] { "SELECT 1", 2 }, out dataOut, out error));
            Assert.Equal(new object[] { "SELECT 1", 2 }, dataOut);
            Assert.Equal("", error);
        }

        [Fact]
        public void AS_GetRecords_WrapsLoneParamAndClearsIt()
        {
            Login();
            int recsOut;
            object param = 5, owner = null;
            // The lone 5 is sent wrapped as a one-item array and the null command as "". The
            // server counts that array, so recsOut is 1, and param comes back as "".
            object datos = plsik.AS_GetRecords("PROV", -1, out recsOut, 0, null, ref param, ref owner);
            Assert.Equal(new object[] { "PROV", "", new object[] { 5 } }, datos);
            Assert.Equal(1, recsOut);
            Assert.Equal("", param);
            param = new object[] { 1, "b" };
            datos = plsik.AS_GetRecords("PROV", -1, out recsOut, 0, "SELECT", ref param, ref owner);
            Assert.Equal(new object[] { "PROV", "SELECT", new object[] { 1, "b" } }, datos);
            Assert.Equal(2, recsOut);
        }

        [Fact]
        public void AS_ApplyUpdates_NullAnswerComesBackAsDBNull()
        {
            Login();
            int errorCount;
            object owner = null;
            // The server answers null, which the client turns into DBNull. The server also copies
            // Delta into OwnerData, so owner comes back as the sent array.
            Assert.Equal(DBNull.Value, plsik.AS_ApplyUpdates("PROV", new object[] { "d1", "d2" }, 0, out errorCount, ref owner));
            Assert.Equal(0, errorCount);
            Assert.Equal(new object[] { "d1", "d2" }, owner);
        }

        [Fact]
        public void AS_DataRequest_SendsArrayAndDBNullAsEmptyItem()
        {
            Login();
            Assert.Equal(new object[] { 1, "x" }, plsik.AS_DataRequest("PROV", new object[] { 1, "x" }));
            Assert.Equal(new object[] { "" }, plsik.AS_DataRequest("PROV", DBNull.Value));
        }

        [Fact]
        public void AS_GetProviderNames_ListsProvidersUsed()
        {
            Login();
            int n;
            object param = DBNull.Value, owner = null;
            plsik.AS_GetRecords("A", -1, out n, 0, "", ref param, ref owner);
            plsik.AS_ApplyUpdates("B", "d", 0, out n, ref owner);
            // Providers are listed in order of first use within this session, joined by commas.
            Assert.Equal("A,B", plsik.AS_GetProviderNames());
        }

        [Fact]
        public void AS_GetParams_AS_RowRequest_ReturnServerAnswer()
        {
            Login();
            object owner = "dueño";
            Assert.Equal(new object[] { "PROV", "dueño" }, plsik.AS_GetParams("PROV", ref owner));
            Assert.Equal(new object[] { 1, 2 }, plsik.AS_RowRequest("PROV", new object[] { 1, 2 }, 0, ref owner));
        }

        [Fact]
        public void AS_Execute_ReturnsParamsFromServer()
        {
            Login();
            object param = null, owner = null;
            plsik.AS_Execute("PROV", "DELETE", ref param, ref owner);
            Assert.Equal(new object[] { "PROV", "DELETE" }, param);
        }

        [Fact]
        public void ServerFaults_ComeBackAsCOMExceptionWithServerText()
        {
            plsik.Set_Appserver("localhost", port.ToString());
            Assert.Equal("Sesión no iniciada", Assert.Throws<COMException>(() => plsik.GenerarRMT(new object[] { 1 })).Message);
            Login();
            Assert.Equal("031301 Error en parámetros de procedimiento", Assert.Throws<COMException>(() => plsik.ActualizarSalidas("")).Message);
            object param = null, owner = null;
            Assert.Equal("031301 Error en parámetros de procedimiento", Assert.Throws<COMException>(() => plsik.AS_Execute("PROV", "", ref param, ref owner)).Message);
        }

        [Fact]
        public void FailedLogin_ReturnsOneWithText()
        {
            object dataOut;
            string txtError;
            Assert.Equal(1, Login("", out dataOut, out txtError));
            Assert.Equal(new object[0], dataOut);
            Assert.Equal("Usuario o clave no válidos", txtError);
        }

        [Fact]
        public void NonArray_GivesCOMExceptionNamingInvalidCast()
        {
            Login();
            // A non-array where an array is expected gives a COMException whose message starts
            // with the cast exception's type name.
            Assert.StartsWith("System.InvalidCastException", Assert.Throws<COMException>(() => plsik.GenerarRMT("a")).Message);
            object dataOut;
            string error;
            Assert.StartsWith("System.InvalidCastException", Assert.Throws<COMException>(() => plsik.EjecutarSQL(5, out dataOut, out error)).Message);
        }

        [Fact]
        public void LostConnection_RetryingCallsReconnectWithSavedLogin()
        {
            Login();
            RestartServer();
            int recsOut;
            object param = 5, owner = null;
            // This call reconnects after the restart and replays the saved login before running,
            // so it succeeds.
            Assert.Equal(new object[] { "PROV", "", new object[] { 5 } }, plsik.AS_GetRecords("PROV", -1, out recsOut, 0, "", ref param, ref owner));
        }

        /// <summary>
        /// Lets the server run each call to one operation, then drops the connection instead of
        /// sending the first reply, as when a reply is lost after the server applied the change.
        /// Mono hands the inspector neither the channel nor the correlation state, hence the field.
        /// </summary>
        private class ReplyLost : System.ServiceModel.Dispatcher.IDispatchMessageInspector
        {
            private readonly string action;
            private IContextChannel lost;
            public int Received;

            public ReplyLost(string operation)
            {
                // The action is the contract namespace plus the operation name. It must match
                // exactly or no request is counted.
                action = "http://kactus/IKNmPlsikWCF/" + operation;
            }

            public object AfterReceiveRequest(ref System.ServiceModel.Channels.Message request, IClientChannel channel, InstanceContext instanceContext)
            {
                // Only requests for this operation are counted, and only the first one marks its
                // channel for dropping.
                if (request.Headers.Action == action && ++Received == 1)
                    lost = OperationContext.Current.Channel;
                return null;
            }

            public void BeforeSendReply(ref System.ServiceModel.Channels.Message reply, object correlationState)
            {
                // This runs before every reply through the dispatcher. It aborts only the channel
                // marked above, and clearing it lets later replies through.
                if (lost != null)
                    lost.Abort();
                lost = null;
            }
        }

        private ReplyLost LoseFirstReply(string operation)
        {
            ReplyLost inspector = new ReplyLost(operation);
            foreach (System.ServiceModel.Dispatcher.ChannelDispatcher dispatcher in host.ChannelDispatchers)
                dispatcher.Endpoints[0].DispatchRuntime.MessageInspectors.Add(inspector);
            return inspector;
        }

        [Fact]
        public void LostReply_UpdatesAreNotSentAgainButSessionIsRebuilt()
        {
            Login();
            ReplyLost updates = LoseFirstReply("AS_ApplyUpdates");
            int errorCount;
            object owner = null;
            // The reply to the update is lost after the server applied it. The client reports this
            // instead of resending.
            Assert.EndsWith("ingrese nuevamente", Assert.Throws<COMException>(() => plsik.AS_ApplyUpdates("PROV", "d", 0, out errorCount, ref owner)).Message);
            // A count of 1 shows the update reached the server once and was not sent again.
            Assert.Equal(1, updates.Received);
            // The next call gets through on a rebuilt session. It is the second matching request,
            // so its reply is not dropped.
            Assert.Equal(DBNull.Value, plsik.AS_ApplyUpdates("PROV", "d", 0, out errorCount, ref owner));
            ReplyLost sql = LoseFirstReply("EjecutarSQL");
            object dataOut;
            string error;
            Assert.EndsWith("ingrese nuevamente", Assert.Throws<COMException>(() => plsik.EjecutarSQL(new object[] { "UPDATE t" }, out dataOut, out error)).Message);
            Assert.Equal(1, sql.Received);
            Assert.Equal(0, plsik.EjecutarSQL(new object[] { "UPDATE t" }, out dataOut, out error));
        }

        [Fact]
        public void LostConnection_ReplayedFailedLoginGivesItsText()
        {
            object dataOut;
            string txtError;
            // The failed login is still saved. On reconnect it is replayed, and its error text
            // comes back as the COMException message.
            Assert.Equal(1, Login("", out dataOut, out txtError));
            RestartServer();
            int errorCount;
            object owner = null;
            Assert.Equal("Usuario o clave no válidos", Assert.Throws<COMException>(() => plsik.AS_ApplyUpdates("PROV", "d", 0, out errorCount, ref owner)).Message);
        }

        [Fact]
        public void LostConnection_CallsWithoutRetryGiveInactivityMessage()
        {
            Login();
            RestartServer();
            // GenerarRMT is not retried after a lost connection. It reports the inactivity message
            // instead.
            Assert.EndsWith("El tiempo de inactividad ha sido superado, por favor ingrese nuevamente", Assert.Throws<COMException>(() => plsik.GenerarRMT(new object[] { 1 })).Message);
        }

        [Fact]
        public void Dispose_BeforeSetAppserverDoesNothing_AfterUseClosesChannel()
        {
            // Dispose before Set_Appserver has no channel to close, so Login still works
            // afterwards.
            plsik.Dispose();
            Login();
            plsik.Dispose();
            Assert.Throws<COMException>(() => plsik.BuscarFechaServidor());
        }
    }
}
