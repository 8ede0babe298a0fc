namespace SOLROTIA.Console.Common.Business
{
    /// <summary>
    /// Kind of service recorded in the database's services table.
    /// </summary>
    public enum ServiceType
    {
        WebApp = 0,
        Scheduler = 1
    }
}
