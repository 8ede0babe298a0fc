namespace SOLROTIA.Console.Common.Entities.AppSettingFileStructure
{
    /// <summary>
    /// The three connection strings of a server: console (LocalSqlServer), web application
    /// (vault) and scheduler.
    /// </summary>
    public class ConnectionStrings
    {
        public string LocalSqlServer { get; set; }

        public string SchedulerConnectionString { get; set; }

        public string VaultConnectionString { get; set; }
    }
}
