namespace SOLROTIA.Console.Common.Business.BusinessManagerServices
{
    /// <summary>
    /// Key size of a generated certificate (CNG key).
    /// </summary>
    public enum CertificateKeySize
    {
        CNG384,
        CNG512,
        CNG1024,
        CNG2048,
        CNG4096,
        CNG8192,
        CNG16384
    }
}
