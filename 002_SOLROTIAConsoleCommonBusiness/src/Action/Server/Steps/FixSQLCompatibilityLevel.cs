/*
 * Raises the database's SQL Server compatibility level as far as the server accepts it, then fails
 * unless the final value is above 140. PostgreSQL and SQLite adapters skip the step and report
 * success.
 */
using System;
using SOLROTIA.Console.Common.Business.Database;

namespace SOLROTIA.Console.Common.Business.Action.Server.Steps;

// ReSharper disable once InconsistentNaming
internal class FixSQLCompatibilityLevel : TaskChainStep<IDPSInstanceConfiguration>
{
    private const int MinimumSQLCompatibilityLevel = 140;

    public FixSQLCompatibilityLevel(IDPSInstanceConfiguration configuration) : base(configuration)
    {
    }

    protected override bool Run()
    {
        var databaseAdapter = this.Configuration.DatabaseAdapter;
        if (databaseAdapter is PostgreSqlDatabaseAdapter
            || databaseAdapter is SqliteDatabaseAdapter)
        {
            this.LogInfo("The selected database engine does not use SQL Server compatibility levels, skipping.");
            this.LogDone();
            return true;
        }

        this.LogInfo("Set SQL Compatibility level to maximum possible value...");

        var compatibilityLevel = this.Configuration.DatabaseAdapter.GetSQLCompatibilityLevel();

        if (compatibilityLevel <= 0)
        {
            this.LogError("Could not find database on server");
            return false;
        }

        // Climbs in steps of 10 until a set call fails, so the final value is 10 above the highest
        // level applied, or above the original level if none was applied. From 130, if 140 and 150
        // succeed and 160 fails, the value ends at 160 and passes; if 140 fails, it ends at 140
        // and the check below fails.
        compatibilityLevel += 10;

        while (this.Configuration.DatabaseAdapter.SetSQLCompatibilityLevel(compatibilityLevel))
        {
            compatibilityLevel += 10;
        }

        if (compatibilityLevel <= MinimumSQLCompatibilityLevel)
        {
            this.LogError($"SQL Compatibility level must be equal or greater than {MinimumSQLCompatibilityLevel}");
            return false;
        }

        this.LogDone();

        return true;
    }
}
