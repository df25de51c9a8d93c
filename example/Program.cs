namespace Cliente
{
    /// <summary>
    /// Hace la parte del cliente COM: crea KNmPlsik, se conecta, inicia sesión y llama.
    /// Argumentos: host puerto usuario clave.
    /// </summary>
    class Program
    {
        /// <summary>
        /// The server refuses every call but ProgramLogin until a login succeeds. So the date is
        /// only asked for when the login returned 0.
        /// </summary>
        static int Main(string[] args)
        {
            KNmPlsikBD.KNmPlsik plsik = new KNmPlsikBD.KNmPlsik();
            try
            {
                plsik.Set_Appserver(args[0], args[1]);
                object dataOut;
                string txtError;
                int retorno = plsik.ProgramLogin(new object[] { args[2], args[3] }, out dataOut, out txtError);
                System.Console.WriteLine(retorno);
                // The cast needs dataOut to be an object array. A failed login still gives one,
                // just empty.
                System.Console.WriteLine(string.Join(",", (object[])dataOut));
                System.Console.WriteLine(txtError);
                if (retorno == 0)
                    System.Console.WriteLine(plsik.BuscarFechaServidor());
                return 0;
            }
            catch (System.Runtime.InteropServices.COMException e)
            {
                System.Console.WriteLine(e.Message);
                return 1;
            }
            finally
            {
                // This runs after a COMException too, so the connection is closed on every exit
                // path.
                plsik.Dispose();
            }
        }
    }
}
