// Stand-in for the maker's library (Daldevel): the database engine and authentication choices; every caller sees them through SOLROTIA.Console.Common.Business.
namespace SOLROTIA.Console.Common.Business
{
    /// <summary>
    /// The engines an instance can store its data in. Names that callers spell differently for
    /// the same engine are aliases of one value: SqlExpress and the Microsoft/MySql/Mssql names
    /// stand where the parallel code paths use SqlServer (default port, SQL Express install),
    /// SqlLite/SQLite for Sqlite, PostgreSQL for PostgreSql. The default (0) is SQL Server. Each
    /// engine is shown under its first name.
    /// </summary>
    public enum DatabaseEngine
    {
        [System.ComponentModel.Description("SQL Server")]
        SqlServer = 0,
        [System.ComponentModel.Description("PostgreSQL")]
        PostgreSql = 1,
        Sqlite = 2,
        MongoDB = 3,

        SQLServer = SqlServer,
        SqlExpress = SqlServer,
        Microsoft = SqlServer,
        MicrosoftSqLServer = SqlServer,
        Mssql = SqlServer,
        MySql = SqlServer,
        MySQL = SqlServer,
        PostgreSQL = PostgreSql,
        SQLite = Sqlite,
        SqlLite = Sqlite
    }

    /// <summary>
    /// How the console logs in to the database server: with a login and password (default) or
    /// with the Windows account of the process.
    /// </summary>
    public enum DatabaseAuthenticationType
    {
        Custom = 0,
        Integrated = 1,

        SQL = Custom,
        SQLServer = Custom,
        SQLServerIntegratedSecurity = Integrated,
        IntegratedSecurity = Integrated
    }
}
