/*
 * Wraps DatabaseManager calls for the UI and reports each outcome in message boxes owned by the
 * parent window. The operations that take parameters, except SelectDatabase, first check them with
 * ValidateDatabaseTarget, then call the manager. Long calls (create, update, listing server
 * instances) run inside ShowSplashScreen, which shows the wait form and closes it in a finally
 * block. The nested DatabaseActionLogger holds the same splash manager and parent, so errors it
 * receives can close the wait form and show a message box. SelectDatabase may ask for credentials
 * and then for a database, and returns a new parameter set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraSplashScreen;
using Daldevel.RemoteDesktopManager.Properties;
using SOLROTIA.Console.Common.Business;
using SOLROTIA.Console.Common.Business.Action;
using SOLROTIA.Console.Common.Business.Database;
using SOLROTIA.Console.Common.Business.Exceptions;
using SOLROTIA.Console.Common.Business.Helper.Log;
using SOLROTIA.Console.Common.Business.Instance.Enums;
using SOLROTIA.Console.Common.Business.Manager;
using SOLROTIA.Console.UI.Business.Managers;
using SOLROTIA.Console.UI.Business.Models;
using SOLROTIA.Console.UI.Form.DatabaseInformation;
using SOLROTIA.Console.UI.Helper;

namespace SOLROTIA.Console.UI.Actions
{
    public class DatabaseAction
    {
        /// <summary>
        /// Created in the constructor; every database call in this class goes through it.
        /// </summary>
        private readonly DatabaseManager databaseManager;
        private readonly IWin32Window parent;
        /// <summary>
        /// May be null; every use goes through a null-conditional check.
        /// </summary>
        private readonly SplashScreenManager splashScreenManager;

        public DatabaseAction(string context, SplashScreenManager splashScreenManager, IWin32Window parent)
        {
            this.splashScreenManager = splashScreenManager;
            // The manager's logger is built around a DatabaseActionLogger that shares this splash
            // manager and parent, so errors it receives close the wait form and appear as message
            // boxes.
            this.databaseManager = new DatabaseManager(LogManager.GetLogger("UI - " + context, new DatabaseActionLogger(this.splashScreenManager, parent)));

            this.parent = parent;
        }

        /// <summary>
        /// Returns false when validation fails, after the error box has already been shown;
        /// otherwise returns the manager's answer.
        /// </summary>
        public bool Contained(ConnectionStringParameters parameters)
        {
            if (!this.ValidateDatabaseTarget(parameters))
            {
                return false;
            }

            return this.databaseManager.Contained(parameters);
        }

        public void CreateDatabase(ConnectionStringParameters parameters, string installationPath)
        {
            if (!this.ValidateDatabaseTarget(parameters))
            {
                return;
            }

            // Stays false unless the manager returns true; if the call throws, the exception
            // leaves this method after the wait form closes and neither message is shown.
            bool result = false;
            this.ShowSplashScreen($"{MsgResources.CreatingDatabase}...", () =>
            {
                result = this.databaseManager.CreateDatabase(parameters, installationPath);
            });

            if (result)
            {
                MessageHelper.Information(this.parent, MsgResources.Success);
            }
            else
            {
                MessageHelper.Error(this.parent, MsgResources.Failed, false);
            }
        }

        public SolrotiaDatabaseInformation GetDatabaseInfo(ConnectionStringParameters parameters)
        {
            if (!this.ValidateDatabaseTarget(parameters))
            {
                // An invalid target yields an empty information object, not null, so callers can
                // read it without a null check.
                return new SolrotiaDatabaseInformation();
            }

            return this.databaseManager.GetSolrotiaDatabaseInformation(parameters);
        }

        public void GetDatabaseVersion(ConnectionStringParameters parameters)
        {
            if (!this.ValidateDatabaseTarget(parameters))
            {
                return;
            }

            // The manager is queried without the wait form, and the version is shown in a single
            // information box.
            MessageHelper.Information(this.parent, $"{MsgResources.CurrentDatabaseVersion}: {this.databaseManager.GetDatabaseVersion(parameters)}");
        }

        public void SaveSchema(ConnectionStringParameters connectionStringParameters, string fileName, string instanceId)
        {
            if (!this.ValidateDatabaseTarget(connectionStringParameters))
            {
                return;
            }

            // A false return shows no message from this method.
            if (this.databaseManager.SaveSchema(connectionStringParameters, fileName, instanceId))
            {
                MessageHelper.Information(this.parent, string.Format(MsgResources.FileSaved, fileName));
            }
        }

        public ConnectionStringParameters SelectDatabase(ConnectionStringParameters parameters)
        {
            // Integrated security, or a non-empty user id and password together, skips the
            // credentials prompt; parameters is read before any check, so it must not be null.
            if (parameters.IntegratedSecurity || (!string.IsNullOrEmpty(parameters.UserId) && !string.IsNullOrEmpty(parameters.Password)))
            {
                return this.ChooseDatabase(parameters);
            }

            using var credentialsDatabaseForm = new FrmCredentialsDatabase(parameters.UserId, parameters.Password);
            // Cancelling the credentials form returns the caller's parameters unchanged, without
            // listing databases.
            if (credentialsDatabaseForm.ShowDialog(this.parent) != DialogResult.OK)
            {
                return parameters;
            }

            var newConnectionStringParameter = credentialsDatabaseForm.ConnectionStringParameters;
            // The credentials form supplies only the login, so the database, host, engine and port
            // are copied back from the caller's parameters.
            newConnectionStringParameter.Database = parameters.Database;
            newConnectionStringParameter.Host = parameters.Host;
            newConnectionStringParameter.Engine = parameters.Engine;
            newConnectionStringParameter.Port = parameters.Port;
            return this.ChooseDatabase(newConnectionStringParameter);
        }

        public string SelectServerInstance()
        {
            // Filled inside the wait-form action; if the manager throws, the exception leaves this
            // method before the selection form opens.
            IEnumerable<ServerInstance> instances = null;
            this.ShowSplashScreen(MsgResources.LoadingSQLServerInstanceList, () =>
            {
                instances = this.databaseManager.GetServerInstances();
            });

            using var instanceSelectionForm = new FrmSqlServerSelection(instances);
            if (instanceSelectionForm.ShowDialog(this.parent) != DialogResult.OK)
            {
                return string.Empty;
            }

            var instance = instanceSelectionForm.SelectedInstance;
            // Example: ServerName "HOST" and InstanceName "SQLEXPRESS" give "HOST\SQLEXPRESS"; a
            // cancel or no selection gives an empty string.
            return instance == null ? string.Empty : $"{instance.ServerName}\\{instance.InstanceName}";
        }

        public void TestConnectionString(ConnectionStringParameters parameters)
        {
            if (!this.ValidateDatabaseTarget(parameters))
            {
                return;
            }

            // Only SolrotiaException is caught, and it is shown as an information box rather than
            // an error; a false test result shows nothing here.
            try
            {
                if (this.VerifyConnectionString(parameters))
                {
                    MessageHelper.Information(this.parent, MsgResources.Success);
                }
            }
            catch (SolrotiaException dEx)
            {
                MessageHelper.Information(this.parent, dEx.Message);
            }
        }

        public void UpdateDatabase(ConnectionStringParameters parameters, string installationPath, InstanceType instanceType)
        {
            if (!this.ValidateDatabaseTarget(parameters))
            {
                return;
            }

            bool result = false;
            this.ShowSplashScreen($"{MsgResources.UpdatingDatabase}...", () =>
            {
                result = this.databaseManager.UpdateDatabase(parameters, installationPath, instanceType);
            });

            if (result)
            {
                MessageHelper.Information(this.parent, MsgResources.DatabaseUpdateSuccessful);
            }
            else
            {
                MessageHelper.Error(this.parent, MsgResources.DatabaseUpdateFailed, false);
            }
        }

        /// <summary>
        /// Public so callers can check a target in advance; it shows the error itself and returns
        /// false for null parameters or for an SQLite target whose file path TryNormalizeFilePath
        /// rejects.
        /// </summary>
        public bool ValidateDatabaseTarget(ConnectionStringParameters parameters)
        {
            if (parameters == null)
            {
                MessageHelper.Error(this.parent, MsgResources.InvalidConnectionString, false);
                return false;
            }

            // Non-SQLite engines pass without further checks; the normalized path is discarded,
            // and only the success flag matters.
            if (parameters.Engine != DatabaseEngine.SQLite || SqliteClient.TryNormalizeFilePath(parameters.FilePath, out _))
            {
                return true;
            }

            MessageHelper.Error(this.parent, MsgResources.SQLiteDatabaseFileMustBeAnAbsoluteLocalFilePath, false);
            return false;
        }

        private ConnectionStringParameters ChooseDatabase(ConnectionStringParameters parameters)
        {
            // Builds a new object rather than changing the argument: each listed setting is
            // copied, and only Database comes from the selection. CustomSqlProperties goes into a
            // new list, so the result doesn't share the caller's list; that property must not be
            // null, since ToList throws on null.
            return new ConnectionStringParameters
            {
                Database = this.SelectDatabaseName(parameters),
                Host = parameters.Host,
                IntegratedSecurity = parameters.IntegratedSecurity,
                Password = parameters.Password,
                UserId = parameters.UserId,
                FailoverPartner = parameters.FailoverPartner,
                MaxPoolSize = parameters.MaxPoolSize,
                MinPoolSize = parameters.MinPoolSize,
                RetryCount = parameters.RetryCount,
                RetryInterval = parameters.RetryInterval,
                Timeout = parameters.Timeout,
                TrustServerCertificate = parameters.TrustServerCertificate,
                EncryptedConnection = parameters.EncryptedConnection,
                Engine = parameters.Engine,
                FilePath = parameters.FilePath,
                Port = parameters.Port,
                PostgreSqlSslMode = parameters.PostgreSqlSslMode,
                SqlServerEncryption = parameters.SqlServerEncryption,
                CustomSqlProperties = parameters.CustomSqlProperties.ToList()
            };
        }

        private void CloseSplashScreen()
        {
            // Closing only when the form is visible lets this run after a wait form that was never
            // shown or that the logger has already closed.
            if (this.splashScreenManager?.IsSplashFormVisible == true)
            {
                this.splashScreenManager.CloseWaitForm();
            }
        }

        private string SelectDatabaseName(ConnectionStringParameters parameters)
        {
            // Listed without the wait form and sorted by name for the selection dialog.
            var databases = this.databaseManager
                                .GetDatabases(parameters)
                                .OrderBy(d => d.Name)
                                .ToArray();

            // When no databases are found, or when the dialog below is cancelled, the caller's
            // Database value is kept.
            if (databases.Length == 0)
            {
                return parameters.Database;
            }

            using var databaseSelection = new FrmDatabaseSelection(databases);
            if (databaseSelection.ShowDialog(this.parent) != DialogResult.OK)
            {
                return parameters.Database;
            }

            return databaseSelection.SelectedDatabase.Name;
        }

        private void ShowSplashScreen(string message, Action action)
        {
            try
            {
                // The form is shown before its caption is set; with a null manager the action
                // still runs, with no wait form.
                this.splashScreenManager?.ShowWaitForm();
                this.splashScreenManager?.SetWaitFormCaption(message);
                action?.Invoke();
            }
            finally
            {
                // Runs even when the action throws, so the wait form does not stay open.
                this.CloseSplashScreen();
            }
        }

        private bool VerifyConnectionString(ConnectionStringParameters parameters)
        {
            if (string.IsNullOrEmpty(parameters.Host))
            {
                // Thrown for a null or empty Host and caught by TestConnectionString, which shows
                // its message.
                throw new SolrotiaException("The connection string is empty");
            }

            return this.databaseManager.TestDatabaseConnection(parameters);
        }

        /// <summary>
        /// Logger handed to the manager: it shows errors to the user and drops info and warning
        /// messages.
        /// </summary>
        private class DatabaseActionLogger : ILogger
        {
            private readonly IWin32Window parent;
            private readonly SplashScreenManager splashScreenManager;

            public DatabaseActionLogger(SplashScreenManager splashScreenManager, IWin32Window parent)
            {
                this.splashScreenManager = splashScreenManager;
                this.parent = parent;
            }

            /// <summary>
            /// When true, error boxes show the full exception text, including type and stack trace;
            /// otherwise they show only the message.
            /// </summary>
            public bool DebugMode { get; set; }

            public void LogError(Exception ex)
            {
                // Closes the wait form first, so the modal error box is not shown while the wait
                // form is still up.
                this.CloseSplashScreen();
                MessageHelper.Error(this.parent, this.DebugMode ? ex.ToString() : ex.Message, false);
            }

            public void LogError(string message)
            {
                this.CloseSplashScreen();
                MessageHelper.Error(this.parent, message, false);
            }

            /// <summary>
            /// Information and warning messages are dropped.
            /// </summary>
            public void LogInfo(string message)
            {
            }

            public void LogWarning(string message)
            {
            }

            private void CloseSplashScreen()
            {
                if (this.splashScreenManager?.IsSplashFormVisible == true)
                {
                    this.splashScreenManager.CloseWaitForm();
                }
            }
        }
    }
}
