// Stand-in for the maker's library (Daldevel): the engines a logical database archive is exported from or imported into.
namespace Daldevel.DatabaseUpgrade.LogicalArchive
{
    /// <summary>
    /// Stored as its number in the package manifest. MicrosoftSql is another name for SqlServer;
    /// Sqlite is 2, the value the migration code casts to recognise SQLite.
    /// </summary>
    public enum DatabaseMigrationProvider
    {
        SqlServer = 0,
        PostgreSql = 1,
        Sqlite = 2,

        MicrosoftSql = SqlServer
    }
}
