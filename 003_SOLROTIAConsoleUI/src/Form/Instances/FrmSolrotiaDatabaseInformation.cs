/*
 * Shows a dialog that loads an instance's database connection settings into a
 * UCDatabaseInformation control and, on OK, writes the edited settings back through a
 * ChangeConnectionStringCommand. The constructor parses three connection strings from the instance
 * summary (console, scheduler and vault) and spreads their values over the control's common
 * fields, advanced settings and credential panels. When OK is clicked, CreateArguments reads the
 * same fields back into a ChangeConnetionStringArguments, turning blank text into null.
 * SaveDatabaseInformation then runs the command as a console action with a logger tied to this
 * form. The instance summary is kept for the form's lifetime and supplies the id used both as the
 * target path and as the log name.
 */
using System;
using System.Windows.Forms;
using SOLROTIA.Console.Common.Business;
using SOLROTIA.Console.Common.Business.Argument;
using SOLROTIA.Console.Common.Business.Database;
using SOLROTIA.Console.Common.Business.Helper.Log;
using SOLROTIA.Console.Common.Business.Manager;
using SOLROTIA.Console.Common.Business.Response.Interfaces;
using SOLROTIA.Console.UI.Business;
using SOLROTIA.Console.UI.Business.Managers;
using SOLROTIA.Console.UI.Form.Base;
using SOLROTIA.Console.UI.Models;

namespace SOLROTIA.Console.UI.Form.Instances
{
    public partial class FrmSolrotiaDatabaseInformation : FrmBaseOkDialog
    {
        #region Fields

        /// <summary>
        /// Instance whose connection strings fill the form and whose Id and InstanceType are sent
        /// with the save; it is set once in the constructor.
        /// </summary>
        private readonly IInstanceSummary currentInstance;

        #endregion

        /// <summary>
        /// The body reads and writes ucDatabaseInformation, so it relies on that control already
        /// existing; the control is only created in InitializeComponent, which is reached through
        /// OnInitializingComponent.
        /// </summary>
        public FrmSolrotiaDatabaseInformation(IInstanceSummary instance)
        {
            HeaderText = Daldevel.RemoteDesktopManager.Properties.UIResources.lblDatabase;

            currentInstance = instance;
            SetControlsFromInstance();

            butOk.Text = Daldevel.RemoteDesktopManager.Properties.UIResources.lblSave;

            // The save runs only when the base dialog raises OkClick; nothing else in the form
            // writes the settings back.
            OkClick += SaveDatabaseInformation;
        }

        protected override void OnInitializingComponent()
        {
            base.OnInitializingComponent();

            InitializeComponent();

            // The back color follows the current theme.
            Appearance.BackColor = ThemeManager.FormBackColor;
        }

        /// <summary>
        /// Treats null, empty and whitespace-only text alike: "" and "  " both become null, while
        /// "sa" is returned unchanged. Blank fields therefore reach the command as absent values
        /// rather than as empty strings.
        /// </summary>
        private static string EmptyToNull(string value)
        {
            return !string.IsNullOrWhiteSpace(value) ? value : null;
        }

        /// <summary>
        /// Username and Password each feed two argument fields, the console-specific pair and
        /// UserId/Password. Port is passed only for MySQL, so with Engine set to any other engine
        /// Port is null whatever the control shows. CustomSqlProperties is copied into a new array,
        /// so the arguments do not hold the control's own collection.
        /// </summary>
        private ChangeConnetionStringArguments CreateArguments()
        {
            var arguments = new ChangeConnetionStringArguments()
            {
                ConsoleSpecificPassword = EmptyToNull(ucDatabaseInformation.Password),
                ConsoleSpecificUsername = EmptyToNull(ucDatabaseInformation.Username),
                Database = EmptyToNull(ucDatabaseInformation.Database),
                DatabaseFile = EmptyToNull(ucDatabaseInformation.DatabaseFile),
                Engine = ucDatabaseInformation.Engine,
                Port = ucDatabaseInformation.Engine == DatabaseEngine.MySql ? ucDatabaseInformation.Port : (int?)null,
                SOLROTIAPath = currentInstance.Id,
                InstanceType = currentInstance.InstanceType,
                EncryptedConnection = ucDatabaseInformation.AdvancedSettings.UseEncryptedConnection,
                PostgreSqlSslMode = ucDatabaseInformation.AdvancedSettings.PostgreSqlSslMode,
                FailoverPartner = EmptyToNull(ucDatabaseInformation.AdvancedSettings.FailoverPartner),
                Host = EmptyToNull(ucDatabaseInformation.Host),
                IntegratedSecurity = ucDatabaseInformation.IntegratedSecurity,
                MaxPoolSize = ucDatabaseInformation.AdvancedSettings.MaxPoolSize,
                MinPoolSize = ucDatabaseInformation.AdvancedSettings.MinPoolSize,
                Password = EmptyToNull(ucDatabaseInformation.Password),
                RetryCount = ucDatabaseInformation.AdvancedSettings.RetryCount,
                RetryInterval = ucDatabaseInformation.AdvancedSettings.RetryInterval,
                SchedulerSpecificPassword = EmptyToNull(ucDatabaseInformation.CredentialsAdvanced.SchedulerPassword),
                SchedulerSpecificUserName = EmptyToNull(ucDatabaseInformation.CredentialsAdvanced.SchedulerUsername),
                Timeout = ucDatabaseInformation.AdvancedSettings.Timeout,
                TrustServerCertificate = ucDatabaseInformation.AdvancedSettings.TrustServerCertificate,
                UserId = EmptyToNull(ucDatabaseInformation.Username),
                VaultSpecificPassword = EmptyToNull(ucDatabaseInformation.CredentialsAdvanced.WebApplicationPassword),
                VaultSpecificUsername = EmptyToNull(ucDatabaseInformation.CredentialsAdvanced.WebApplicationUsername),
                CustomSqlProperties = ucDatabaseInformation.AdvancedSettings.CustomSqlProperties.ToArray()
            };

            return arguments;
        }

        private void SaveDatabaseInformation(object sender, EventArgs e)
        {
            // The action is built from the control values at the moment OK is clicked. Its logger
            // is named after the instance id and writes through a MessageLogger bound to this
            // form.
            var action = new ChangeConnectionStringCommand(CreateArguments()).ToConsoleAction(LogManager.GetLogger(currentInstance.Id, new MessageLogger(this)));

            action.Execute();
        }

        /// <summary>
        /// Copies the advanced options parsed from the console connection string. CreateArguments
        /// reads the same AdvancedSettings properties back, so the two methods must stay in step
        /// when an option is added.
        /// </summary>
        private void SetAdvancedSettings(ConnectionStringParameters connectionStringParameters)
        {
            ucDatabaseInformation.AdvancedSettings.FailoverPartner = connectionStringParameters.FailoverPartner;
            ucDatabaseInformation.AdvancedSettings.MaxPoolSize = connectionStringParameters.MaxPoolSize;
            ucDatabaseInformation.AdvancedSettings.MinPoolSize = connectionStringParameters.MinPoolSize;
            ucDatabaseInformation.AdvancedSettings.RetryCount = connectionStringParameters.RetryCount;
            ucDatabaseInformation.AdvancedSettings.RetryInterval = connectionStringParameters.RetryInterval;
            ucDatabaseInformation.AdvancedSettings.Timeout = connectionStringParameters.Timeout;
            ucDatabaseInformation.AdvancedSettings.TrustServerCertificate = connectionStringParameters.TrustServerCertificate;
            ucDatabaseInformation.AdvancedSettings.UseEncryptedConnection = connectionStringParameters.EncryptedConnection;
            ucDatabaseInformation.AdvancedSettings.PostgreSqlSslMode = connectionStringParameters.PostgreSqlSslMode;
            ucDatabaseInformation.AdvancedSettings.CustomSqlProperties = connectionStringParameters.CustomSqlProperties;
        }

        private void SetCommonDatabaseSettings(ConnectionStringParameters connectionStringParameters)
        {
            ucDatabaseInformation.Host = connectionStringParameters.Host;
            ucDatabaseInformation.Engine = connectionStringParameters.Engine;
            ucDatabaseInformation.DatabaseFile = connectionStringParameters.FilePath;

            // Port is loaded only for MySQL, matching CreateArguments, which sends a port only for
            // that engine. For other engines the control keeps whatever port it already had.
            if (connectionStringParameters.Engine == DatabaseEngine.MySql)
            {
                ucDatabaseInformation.Port = connectionStringParameters.Port;
            }

            ucDatabaseInformation.Database = connectionStringParameters.Database;
            ucDatabaseInformation.IntegratedSecurity = connectionStringParameters.IntegratedSecurity;
            ucDatabaseInformation.Username = connectionStringParameters.UserId;
            ucDatabaseInformation.Password = connectionStringParameters.Password;
        }

        /// <summary>
        /// Shows the console connection's user and password in the management-tools credential
        /// fields, the same values already placed in Username and Password.
        /// </summary>
        private void SetConsoleCredential(ConnectionStringParameters connectionStringParameters)
        {
            ucDatabaseInformation.CredentialsAdvanced.ManagementToolsUsername = connectionStringParameters.UserId;
            ucDatabaseInformation.CredentialsAdvanced.ManagementToolsPassword = connectionStringParameters.Password;
        }

        /// <summary>
        /// Only the console connection string drives the engine, host, database and advanced
        /// options. The scheduler and vault strings contribute just their user and password,
        /// through SetCredentialAdvanced.
        /// </summary>
        private void SetControlsFromInstance()
        {
            var consoleConnectionStringParameters = ConnectionStringParameters.FromSqlConnectionString(currentInstance.ConsoleConnectionString);

            ucDatabaseInformation.InstanceId = currentInstance.Id;
            ucDatabaseInformation.InstanceName = currentInstance.Name;
            ucDatabaseInformation.InstanceVersion = currentInstance.Version;
            ucDatabaseInformation.InstanceType = currentInstance.InstanceType;

            SetCommonDatabaseSettings(consoleConnectionStringParameters);
            SetAdvancedSettings(consoleConnectionStringParameters);
            SetConsoleCredential(consoleConnectionStringParameters);
            SetCredentialAdvanced();
        }

        private void SetCredentialAdvanced()
        {
            // The scheduler pair comes back out as SchedulerSpecificUserName/Password in
            // CreateArguments, and the WebApplication pair as VaultSpecificUsername/Password, so
            // both credential sets round trip through the dialog.
            var schedulerConnectionStringParameters = ConnectionStringParameters.FromSqlConnectionString(currentInstance.SchedulerConnetionString);
            ucDatabaseInformation.CredentialsAdvanced.SchedulerUsername = schedulerConnectionStringParameters.UserId;
            ucDatabaseInformation.CredentialsAdvanced.SchedulerPassword = schedulerConnectionStringParameters.Password;

            var vaultConnectionStringParameters = ConnectionStringParameters.FromSqlConnectionString(currentInstance.VaultConnetionString);
            ucDatabaseInformation.CredentialsAdvanced.WebApplicationUsername = vaultConnectionStringParameters.UserId;
            ucDatabaseInformation.CredentialsAdvanced.WebApplicationPassword = vaultConnectionStringParameters.Password;
        }
    }
}
