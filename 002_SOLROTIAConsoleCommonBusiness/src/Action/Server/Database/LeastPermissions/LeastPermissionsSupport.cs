/*
 * Helpers that give a readable engine name for messages and report whether an adapter's engine
 * supports least-permission users. Both accept a null adapter.
 */
using SOLROTIA.Console.Common.Business.Database;

namespace SOLROTIA.Console.Common.Business.Action.Server.Database.LeastPermissions;

internal static class LeastPermissionsSupport
{
    public static string GetEngineName(IDatabaseAdapter? adapter)
    {
        // A null adapter gives a null engine, which falls to the generic wording, just as any
        // engine not listed here does.
        return adapter?.Engine switch
        {
            DatabaseEngine.PostgreSql => "PostgreSQL",
            DatabaseEngine.Sqlite => "SQLite",
            DatabaseEngine.SqlServer => "SQL Server",
            _ => "the configured database engine"
        };
    }

    public static bool IsSupported(IDatabaseAdapter? adapter)
    {
        // A null adapter counts as unsupported.
        return adapter is not null && adapter.Engine.SupportsUserLeastPermissions();
    }
}
