namespace SOLROTIA.Console.Common.Business
{
    /// <summary>
    /// Where the gateway's HTTPS certificate comes from: files given by the user, or the Windows
    /// certificate store.
    /// </summary>
    public enum GatewayCertificateSource
    {
        Custom,
        WindowsStore
    }
}
