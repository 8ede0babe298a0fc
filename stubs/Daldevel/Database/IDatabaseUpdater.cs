// Stand-in for the maker's library (Daldevel): the host a database updater runs its scripts through.
using System;
using System.Data;

namespace Daldevel.RemoteDesktopManager.Business.DataSources
{
    /// <summary>
    /// What DatabaseUpdater needs from the program hosting it: connections and commands for one
    /// database, its dialect and table prefix, prompts, and logging.
    /// </summary>
    public interface IDatabaseUpdater
    {
        string Database { get; }

        int MaxUpgradeRetry { get; }

        ServerType ServerType { get; }

        bool SilentUpdate { get; }

        string SQLTablePrefix { get; }

        int StopAtStep { get; }

        void AfterUpgrade(bool silent);

        void BeforeUpgrade(bool silent);

        IDbConnection CreateDbConnection(int? connectTimeout = null);

        IDbDataParameter CreateParameter(string name, object value);

        void DatabaseVersionInit(int dbVersion);

        int ExecuteNonQuery(string sql, IDbTransaction dbTransaction, IDbDataParameter[] parameters, int commandTimeout = -1);

        int ExecuteNonQuery(string sql, IDbConnection dbConnection, IDbDataParameter[] parameters, int commandTimeout = -1);

        T ExecuteScalar<T>(string sql);

        int ExecuteScript(string script, IDbTransaction dbTransaction);

        DataTable GetData(string sql, IDbDataParameter[] parameters = null);

        void HideWaitProgress();

        void LogDebug(Exception exception);

        void LogDebug(string message);

        void LogInfo(string message);

        void LogSilentError(Exception ex);

        void OpenConnection(IDbConnection dbConnection);

        void Rollback(IDbTransaction dbTransaction);

        void ShowUpgradeError(Exception exception, DatabaseUpgradeAction action);

        void ShowWaitProgress(bool silent);

        bool UpgradeConfirmationPrompt();

        bool ValidateDatabase(Action<string> logInfo);
    }
}
