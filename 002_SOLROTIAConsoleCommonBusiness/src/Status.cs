namespace SOLROTIA.Console.Common.Business
{
    /// <summary>
    /// Status recorded with a service in the database's services table.
    /// </summary>
    public enum Status
    {
        Down = 0,
        Installed = 1
    }
}
