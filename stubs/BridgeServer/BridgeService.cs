// Stand-in for the application server: not the real server, only enough of it to let KNmPlsik's
// calls run. It answers each operation from what the call sends and keeps its state per session.
using System;
using System.Collections.Generic;
using System.ServiceModel;
using KNmPlsikBD.ServiceReference;

namespace BridgeServer
{
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.PerSession, IncludeExceptionDetailInFaults = true)]
    public class BridgeService : IBridgeService
    {
        private const string ErrorParametros = "031301 Error en parámetros de procedimiento";
        private string usuario;
        private object empresa;
        private readonly List<string> proveedores = new List<string>();

        public static ServiceHost Open(int port)
        {
            ServiceHost host = new ServiceHost(typeof(BridgeService));
            KactusDiscovery.KnownTypesSerializerBehavior.Apply(host.AddServiceEndpoint(typeof(IBridgeService), new NetTcpBinding(SecurityMode.None), "net.tcp://localhost:" + port + "/"));
            host.Open();
            return host;
        }

        public static void Main(string[] args)
        {
            using (ServiceHost host = Open(int.Parse(args[0])))
            {
                Console.WriteLine("Escuchando en net.tcp://localhost:" + args[0] + "/");
                System.Threading.Thread.Sleep(System.Threading.Timeout.Infinite);
            }
        }

        private void Llamada(string operacion, object primero, bool requiereSesion = true)
        {
            Console.WriteLine(operacion + " " + (primero is object[] arreglo ? string.Join(",", arreglo) : Convert.ToString(primero)));
            if (requiereSesion && usuario == null)
                throw new FaultException("Sesión no iniciada");
        }

        private void Proveedor(string providerName)
        {
            if (!proveedores.Contains(providerName))
                proveedores.Add(providerName);
        }

        public int ProgramLogin(object[] pDataIN, out object[] pDataOUT, out string pStError)
        {
            Llamada("ProgramLogin", pDataIN, false);
            if (pDataIN == null || pDataIN.Length < 2 || string.IsNullOrEmpty(Convert.ToString(pDataIN[0])) || string.IsNullOrEmpty(Convert.ToString(pDataIN[1])))
            {
                pDataOUT = new object[0];
                pStError = "Usuario o clave no válidos";
                return 1;
            }
            usuario = Convert.ToString(pDataIN[0]);
            pDataOUT = new object[] { usuario };
            pStError = "";
            return 0;
        }

        public DateTime BuscarFechaServidor()
        {
            Llamada("BuscarFechaServidor", null);
            return DateTime.Now;
        }

        public int Generic(object[] pDataIN, out object[] pDataOUT)
        {
            Llamada("Generic", pDataIN);
            pDataOUT = pDataIN;
            return pDataIN.Length;
        }

        public void ActualizarSalidas(string pStCodProg)
        {
            Llamada("ActualizarSalidas", pStCodProg);
            if (string.IsNullOrEmpty(pStCodProg))
                throw new FaultException(ErrorParametros);
        }

        public void BuscarPathProgramaArreglo(object[] pArrPrograma, string pStParams, string pStTipUsua, string pStCodUsua, out object[] pDataOUT)
        {
            Llamada("BuscarPathProgramaArreglo", pArrPrograma);
            string pathProg = Environment.GetEnvironmentVariable("PATHPROG");
            if (pathProg == null)
                throw new FaultException("040302 No existe variable de ambiente PATHPROG");
            pDataOUT = new object[pArrPrograma.Length];
            for (int i = 0; i < pArrPrograma.Length; i++)
            {
                string codigo = Convert.ToString(pArrPrograma[i]);
                if (codigo == "")
                    throw new FaultException("021298 Código de programa no existe");
                pDataOUT[i] = System.IO.Path.Combine(pathProg, codigo + ".exe");
            }
        }

        public int GenerarRMT(object[] pDataIN)
        {
            Llamada("GenerarRMT", pDataIN);
            return pDataIN.Length;
        }

        public void AsignaEmpresa(object[] pDataIN)
        {
            Llamada("AsignaEmpresa", pDataIN);
            empresa = pDataIN[0];
            Console.WriteLine("Empresa: " + empresa);
        }

        public int EjecutarSQL(object[] pDataIN, out object[] pDataOUT, out string pStError)
        {
            Llamada("EjecutarSQL", pDataIN);
            if (string.IsNullOrEmpty(Convert.ToString(pDataIN[0])))
            {
                pDataOUT = new object[0];
                pStError = ErrorParametros;
                return 1;
            }
            pDataOUT = pDataIN;
            pStError = "";
            return 0;
        }

        public object AS_GetRecords(string ProviderName, int Count, out int RecsOut, int Options, string CommandText, ref object[] Params, ref object OwnerData)
        {
            Llamada("AS_GetRecords", ProviderName);
            Proveedor(ProviderName);
            RecsOut = Params.Length;
            return new object[] { ProviderName, CommandText, Params };
        }

        public object AS_ApplyUpdates(string ProviderName, object Delta, int MaxErrors, out int ErrorCount, ref object OwnerData)
        {
            Llamada("AS_ApplyUpdates", ProviderName);
            Proveedor(ProviderName);
            ErrorCount = 0;
            OwnerData = Delta;
            return null;
        }

        public object AS_DataRequest(string ProviderName, object[] Data)
        {
            Llamada("AS_DataRequest", ProviderName);
            return Data;
        }

        public object AS_GetProviderNames()
        {
            Llamada("AS_GetProviderNames", null);
            return string.Join(",", proveedores);
        }

        public object AS_GetParams(string ProviderName, ref object OwnerData)
        {
            Llamada("AS_GetParams", ProviderName);
            return new object[] { ProviderName, OwnerData };
        }

        public object AS_RowRequest(string ProviderName, object Row, int RequestType, ref object OwnerData)
        {
            Llamada("AS_RowRequest", ProviderName);
            return Row;
        }

        public void AS_Execute(string ProviderName, string CommandText, ref object Params, ref object OwnerData)
        {
            Llamada("AS_Execute", ProviderName);
            if (string.IsNullOrEmpty(CommandText))
                throw new FaultException(ErrorParametros);
            Params = new object[] { ProviderName, CommandText };
        }
    }
}
