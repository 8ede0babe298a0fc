/*
 * Counts database upgrade actions without a live database by serving as a connectionless
 * IDatabaseUpdater. The only state that varies per instance is the server type and SQLite schema
 * flag, both chosen once from the migration provider. Every member that would build a command,
 * connection or parameter, or run SQL, throws NotSupportedException. Hooks and logging do nothing,
 * and the prompts and validation answer true, so no step waits on a user.
 */
using System;
using System.Data;
using Daldevel.DatabaseUpgrade.LogicalArchive;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Business.DataSources;

namespace SOLROTIA.Console.Common.Business.Database.Migration;

/// <summary>
/// Provides read-only access to the database upgrade action list without requiring
/// a live database connection.
/// </summary>
internal class DatabaseMigrationVersionContext : IDatabaseUpdater
{
    /// <summary>
    /// Never read in the shown code; only the Sqlite provider selects the BRAROVAN SQLite schema
    /// through UsesBrarovanSqliteSchema.
    /// </summary>
    private const int BrarovanSqliteProviderValue = 2;

    /// <summary>
    /// Sqlite gives ServerType.SQLite and sets UsesBrarovanSqliteSchema, and SqlServer gives
    /// SQLServer. Any other provider value, including an undefined enum value, falls through to
    /// PostgreSQL.
    /// </summary>
    public DatabaseMigrationVersionContext(DatabaseMigrationProvider provider)
    {
        UsesBrarovanSqliteSchema = provider == DatabaseMigrationProvider.Sqlite;
        ServerType = UsesBrarovanSqliteSchema
            ? ServerType.SQLite
            : provider == DatabaseMigrationProvider.SqlServer
                ? ServerType.SQLServer
                : ServerType.PostgreSQL;
    }

    /// <summary>
    /// These answers are fixed and do not depend on the provider. Only ServerType and
    /// UsesBrarovanSqliteSchema differ between instances.
    /// </summary>
    public bool AllowBetaDatabaseUpgrade => true;
    public bool AllowNonUpgradedDataSource => false;
    public string CurrentLoggedUserName => string.Empty;
    public string Database => string.Empty;
    public bool IsAdministrator => true;
    public bool IsControlKeyPressed => false;
    public bool IsDebug => false;
    public bool IsDevelopmentComputer => false;
    public bool IsSystemAdministrator => true;
    public int MaxUpgradeRetry => 3;
    public string Name => "BRAROVAN";
    public ServerType ServerType { get; }
    public bool SilentUpdate => true;
    /// <summary>
    /// The same "dbo." prefix is reported for every server type, SQLite and PostgreSQL included.
    /// </summary>
    public string SQLTablePrefix => "dbo.";
    public int StopAtStep => 0;
    public bool UsesBrarovanSqliteSchema { get; }
    /// <summary>
    /// The upgrade lifecycle hooks, the version prompt setup and the version init below ignore
    /// their arguments and change no state.
    /// </summary>
    public void AfterUpgrade(bool silent)
    {
    }
    public void BeforeUpgrade(bool silent)
    {
    }
    public void ConfigureVersionManagementPrompt(Version minVersion, Version maxVersion)
    {
    }
    /// <summary>
    /// From here on, each member that would build a command or connection or run SQL throws
    /// NotSupportedException. Upgrade code that reaches the database through this context therefore
    /// fails at once rather than silently returning empty results.
    /// </summary>
    public IDbCommand CreateDbCommand(string sql, IDbConnection dbConnection)
    {
        throw new NotSupportedException();
    }
    public IDbConnection CreateDbConnection(int? connectTimeout = null)
    {
        throw new NotSupportedException();
    }
    public IDbDataParameter CreateParameter(string name, object value)
    {
        throw new NotSupportedException();
    }
    // Bypass the breaking-change-script prompt as we are not executing any upgrade steps
    public bool DatabaseBreakingChangeScriptsPrompt() => true;
    public void DatabaseVersionInit(int dbVersion)
    {
    }
    public int ExecuteNonQuery(string sql)
    {
        throw new NotSupportedException();
    }
    public int ExecuteNonQuery(string sql, IDbDataParameter[] parameters)
    {
        throw new NotSupportedException();
    }
    public int ExecuteNonQuery(string sql, IDbTransaction dbTransaction, IDbDataParameter[] parameters, int commandTimeout = -1)
    {
        throw new NotSupportedException();
    }
    public int ExecuteNonQuery(string sql, IDbConnection dbConnection, IDbDataParameter[] parameters, int commandTimeout = -1)
    {
        throw new NotSupportedException();
    }
    public IDataReader ExecuteReader(string sql, IDbConnection dbConnection, IDbDataParameter[] parameters)
    {
        throw new NotSupportedException();
    }
    public T ExecuteScalar<T>(string sql)
    {
        throw new NotSupportedException();
    }
    public int ExecuteScalar(string sql, IDbConnection dbConnection, IDbDataParameter[] parameters)
    {
        throw new NotSupportedException();
    }
    public int ExecuteScript(string script, IDbConnection dbConnection)
    {
        throw new NotSupportedException();
    }
    public int ExecuteScript(string script, IDbTransaction dbTransaction)
    {
        throw new NotSupportedException();
    }
    public DataTable GetData(string sql, IDbDataParameter[] parameters = null)
    {
        throw new NotSupportedException();
    }
    /// <summary>
    /// Returns false for every exception it is given.
    /// </summary>
    public bool HandleCancelError(Exception exception)
    {
        return false;
    }
    public void HideWaitProgress()
    {
    }
    /// <summary>
    /// Every logging overload discards its input, so nothing reported through this context is
    /// recorded.
    /// </summary>
    public void LogDebug(Exception exception)
    {
    }
    public void LogDebug(string message)
    {
    }
    public void LogInfo(string message)
    {
    }
    public void LogSilentError(string sql)
    {
    }
    public void LogSilentError(Exception ex)
    {
    }
    /// <summary>
    /// Does nothing. Because CreateDbConnection throws, no connection built by this context can
    /// reach here.
    /// </summary>
    public void OpenConnection(IDbConnection dbConnection)
    {
    }
    public void PrepareDbCommand(IDbCommand dbCommand)
    {
    }
    /// <summary>
    /// Does nothing. No transaction can come from this context, since it cannot open a connection.
    /// </summary>
    public void Rollback(IDbTransaction dbTransaction)
    {
    }
    public void ShowUpgradeError(Exception exception, DatabaseUpgradeAction action)
    {
    }
    public void ShowWaitProgress(bool silent)
    {
    }
    // Bypass the upgrade confirmation prompt as we are not running any upgrade scripts
    public bool UpgradeConfirmationPrompt() => true;
    /// <summary>
    /// Reports the database as valid without calling logMessage.
    /// </summary>
    public bool ValidateDatabase(Action<string> logMessage)
    {
        return true;
    }
}
