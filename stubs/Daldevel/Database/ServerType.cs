// Stand-in for the maker's library (Daldevel): the server kinds the database updater works with, and the runner accounts of the least-permissions manager.
namespace Daldevel.RemoteDesktopManager.Business.DataSources
{
    /// <summary>
    /// The SQL dialect an updater context speaks. MSSql is another name for SQLServer.
    /// </summary>
    public enum ServerType
    {
        SQLServer = 0,
        PostgreSQL = 1,
        SQLite = 2,

        MSSql = SQLServer
    }

    /// <summary>
    /// Database accounts the least-permissions manager grants rights to; the value is passed as
    /// an int. Same order as the product's BRAROVANUserType (vault runner first).
    /// </summary>
    public enum SOLROTIAUserType
    {
        Vault = 0,
        Scheduler = 1
    }
}
