using System;
using Daldevel.RemoteDesktopManager.Business;

namespace SOLROTIA.Console.CLI.Business.Database
{
    /// <summary>
    /// Interface for database internal.
    /// </summary>
    interface IDatabaseAdapter
    {
        /// <summary>
        /// Fires when an error occurs.
        /// </summary>
        event Action<string> LogError;

        /// <summary>
        /// Returns the script that is used to create a new database.
        /// </summary>
        string DBInitScript { get; }

        /// <summary>
        /// Returns whether the current connection string is valid for this database type.
        /// </summary>
        /// <returns>True if the current connection string is valid for this database type, otherwise false.</returns>
        bool ConfigurationIsValid();

        /// <summary>
        /// Returns all the settings in the database.
        /// </summary>
        /// <returns>All the the settings in the database.</returns>
        AppSetting[] GetAppSettingsDataTable();

        /// <summary>
        /// Returns null when the settings cannot be read.
        /// </summary>
        DataSourceSettings GetDataSourceSettings();

        /// <summary>
        /// Returns 0 when the version table is missing and -1 on error.
        /// </summary>
        int GetDBVersion();
        /// <summary>
        /// Returns true only when the script and the version update both committed.
        /// </summary>
        bool RunUpgradeScript(int scriptNumber, string script);
    }
}
