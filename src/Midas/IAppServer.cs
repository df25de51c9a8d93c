namespace Midas
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// Interfaz AppServer (no documentada en el SDK)
    /// Define los métodos AS_*
    /// </summary>
    [Guid("41507D42-B55B-11D0-86A7-00A024CB0404")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public partial interface IAppServer
    {
        /// <summary>
        /// Method order and signatures must stay as declared, because the dual interface layout is
        /// bound by position for COM clients.
        /// </summary>
        object AS_ApplyUpdates(string ProviderName, object Delta, int MaxErrors, out int ErrorCount, ref object OwnerData);
        object AS_GetRecords(string ProviderName, int Count, out int RecsOut, int Options, string CommandText, ref object Params, ref object OwnerData);
        object AS_DataRequest(string ProviderName, object Data);
        object AS_GetProviderNames();
        object AS_GetParams(string ProviderName, ref object OwnerData);
        object AS_RowRequest(string ProviderName, object Row, int RequestType, ref object OwnerData);
        void AS_Execute(string ProviderName, string CommandText, ref object Params, ref object OwnerData);
    }
}
