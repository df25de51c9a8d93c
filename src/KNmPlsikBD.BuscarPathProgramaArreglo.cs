namespace KNmPlsikBD
{
    partial class KNmPlsik
    {
        #region IKNmPlsik Members
        /// <summary>
        /// Servicio que retorna en el pDataOUT los path físicos de ejecución de los programas
        /// por medio de un arreglo.
        /// 
        /// Parámetros
        /// ----------
        /// pArrPrograma: Arreglo que contiene los códigos de programa a buscar el path físico de ejecución
        /// pStParams: Parámetros que se envían al programa inicial
        /// pStTipUsua: Tipo de usuario
        /// pStCodUsua : Código de usuario
        /// pDataOUT: Arreglo resultante con los path de los programas a ejecutar.
        /// 
        /// Errores
        /// -------
        /// 021298   Código de programa no existe
        /// 040302   No existe variable de ambiente PATHPROG en el archivo KonSisCfg.ini
        /// 031301   Error en parámetros de procedimiento
        /// 021597   Código de programa esta INVALIDO
        /// </summary>
        /// <param name="pArrPrograma"></param>
        /// <param name="pStParams"></param>
        /// <param name="pStTipUsua"></param>
        /// <param name="pStCodUsua"></param>
        /// <param name="pDataOUT"></param>
        public void BuscarPathProgramaArreglo(object pArrPrograma, string pStParams, string pStTipUsua, string pStCodUsua, out object pDataOUT)
        {
            try
            {
                // The program list must arrive as an array; other shapes fail the cast and come
                // back as a COMException naming InvalidCastException.
                object[] data = (object[])pArrPrograma;
                object[] datos;
                this.com.BuscarPathProgramaArreglo(data, pStParams, pStTipUsua, pStCodUsua, out datos);
                // The output is set only on success; every failure path throws instead of
                // returning partial data.
                pDataOUT = datos;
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
