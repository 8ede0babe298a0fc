namespace SOLROTIA.Console.Common.Business
{
    /// <summary>
    /// Where a recovery kit is saved to or read from. The names are parsed from and written to
    /// option strings, so each value has its own name.
    /// </summary>
    public enum RecoveryKitSaveLocation
    {
        None,
        Local,
        AzureKeyVault,
        Azure,
        File
    }
}
