/*
 * A wizard page that collects the database connection settings for a server install and moves them
 * between an InstallArguments object and an embedded database-information editor. SetParameters
 * loads the arguments into the editor and decides which layout items are shown, depending on
 * whether SQL Express is to be installed. UpdateParameters and
 * UpdateParametersOnFormConfirmationByUser copy the editor's values back, clearing credentials for
 * Sqlite or under integrated security. CanMoveNext either accepts a pending SQL Express install or
 * checks the target database through DatabaseAction. The inherited parameters object is the shared
 * state, and the toggle button also flips it.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraLayout;
using DevExpress.XtraLayout.Utils;
using SOLROTIA.Console.UI.Actions;
using SOLROTIA.Console.Common.Business;
using SOLROTIA.Console.Common.Business.Argument;
using SOLROTIA.Console.Common.Business.Database;
using SOLROTIA.Console.Common.Business.Helper;
using SOLROTIA.Console.UI.Business.Models;
using SOLROTIA.Console.UI.Helper;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Properties;

namespace SOLROTIA.Console.UI.UserControls
{
    public class UCSolrotiaServerInstallDatabaseInformation : UCBaseWizardPage<InstallArguments>
    {
        /// <summary>
        /// Built in the constructor from the page Id and the splash-screen manager; only
        /// ValidateDatabaseInformation uses it, to query the target database.
        /// </summary>
        private readonly DatabaseAction databaseAction;
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Every database value this page reads or writes goes through this editor: engine, host,
        /// file, credentials and advanced settings.
        /// </summary>
        private UCDatabaseInformation ucDatabaseInformation;
        private DevExpress.XtraLayout.LayoutControl layoutControl;
        private DevExpress.XtraLayout.LayoutControlGroup Root;
        private DevExpress.XtraLayout.LayoutControlItem databaseSettingsLayoutControlItem;
        private Label lblNoSql;
        private DevExpress.XtraLayout.LayoutControlItem noSqlLayoutItem;
        private DevExpress.XtraLayout.LayoutControlItem toggleSqlInstallLayoutControlItem;
        private DevExpress.XtraEditors.SimpleButton btnToggleSqlInstall;

        public UCSolrotiaServerInstallDatabaseInformation() : base("DB", UIResources.lblSettingDatabaseInformation, ImageResources.GetSvgLargeImage("SOLROTIA"))
        {
            InitializeComponent();
            // Created after InitializeComponent, so the page and its child controls already exist
            // when the page is passed to the action.
            databaseAction = new DatabaseAction(Id, SplashScreenManager, this);
        }

        public override bool CanMoveNext()
        {
            // The && order means no connection is tried unless the base check passes. For example,
            // with Engine SqlExpress and InstallSqlExpress true, the right side is true without
            // contacting any server. Any other combination runs ValidateDatabaseInformation, which
            // may show a dialog, on every call.
            return base.CanMoveNext()
                   && ((ucDatabaseInformation.Engine == DatabaseEngine.SqlExpress && parameters.InstallSqlExpress) || ValidateDatabaseInformation());
        }

        protected sealed override void SetParameters(InstallArguments installParameters)
        {
            base.SetParameters(installParameters);

            // When InstallSqlExpress is true, the editor is hidden and the notice label and toggle
            // button are shown; when it is false, only the editor is shown.
            databaseSettingsLayoutControlItem.Visibility = !parameters.InstallSqlExpress ? LayoutVisibility.Always : LayoutVisibility.Never;
            noSqlLayoutItem.Visibility = parameters.InstallSqlExpress ? LayoutVisibility.Always : LayoutVisibility.Never;
            toggleSqlInstallLayoutControlItem.Visibility = parameters.InstallSqlExpress ? LayoutVisibility.Always : LayoutVisibility.Never;

            lblNoSql.Text = MsgResources.NoSQLInstallationHasBeenDetectedSQLExpressWillBeAutomaticallyInstalledAndLoginInformationWillBeProvided;
            btnToggleSqlInstall.Text = UIResources.lblUseExistingSqlInstance;

            ucDatabaseInformation.Host = parameters?.DatabaseHost;
            // If parameters or its DatabaseType is null, the engine falls back to SqlExpress.
            ucDatabaseInformation.Engine = parameters?.DatabaseType ?? DatabaseEngine.SqlExpress;
            ucDatabaseInformation.DatabaseFile = parameters?.DatabaseFile;

            // The port is assigned only when one is stored, so otherwise the editor keeps whatever
            // port it already holds.
            if (parameters?.DatabasePort != null)
            {
                ucDatabaseInformation.Port = parameters.DatabasePort.Value;
            }

            ucDatabaseInformation.IntegratedSecurity = parameters != null && parameters.DatabaseIntegratedSecurity;
            ucDatabaseInformation.Database = parameters?.DatabaseName;
            ucDatabaseInformation.Username = parameters?.DatabaseUserName;
            ucDatabaseInformation.Password = parameters?.DatabasePassword;
            ucDatabaseInformation.CredentialsAdvanced.ManagementToolsUsername = parameters?.ConsoleDatabaseUsername;
            ucDatabaseInformation.CredentialsAdvanced.ManagementToolsPassword = parameters?.ConsoleDatabasePassword;
            ucDatabaseInformation.CredentialsAdvanced.SchedulerUsername = parameters?.SchedulerDatabaseUsername;
            ucDatabaseInformation.CredentialsAdvanced.SchedulerPassword = parameters?.SchedulerDatabasePassword;
            ucDatabaseInformation.CredentialsAdvanced.WebApplicationUsername = parameters?.VaultDatabaseUsername;
            ucDatabaseInformation.CredentialsAdvanced.WebApplicationPassword = parameters?.VaultDatabasePassword;

            // When no main database user is stored, the management-tools credentials fill the main
            // username and password instead, replacing the null values assigned just above.
            if (string.IsNullOrWhiteSpace(parameters?.DatabaseUserName))
            {
                ucDatabaseInformation.Username = parameters?.ConsoleDatabaseUsername;
                ucDatabaseInformation.Password = parameters?.ConsoleDatabasePassword;
            }

            // Each advanced setting keeps the editor's current value when the argument is null, so
            // only supplied values override it; the custom properties are copied into a new list.
            ucDatabaseInformation.AdvancedSettings.Timeout = parameters?.DatabaseConnectionTimeout ?? ucDatabaseInformation.AdvancedSettings.Timeout;
            ucDatabaseInformation.AdvancedSettings.FailoverPartner = parameters?.DatabaseFailoverPartner ?? ucDatabaseInformation.AdvancedSettings.FailoverPartner;
            ucDatabaseInformation.AdvancedSettings.MaxPoolSize = parameters?.DatabaseMaxPoolSize ?? ucDatabaseInformation.AdvancedSettings.MaxPoolSize;
            ucDatabaseInformation.AdvancedSettings.MinPoolSize = parameters?.DatabaseMinPoolSize ?? ucDatabaseInformation.AdvancedSettings.MinPoolSize;
            ucDatabaseInformation.AdvancedSettings.RetryCount = parameters?.DatabaseRetryCount ?? ucDatabaseInformation.AdvancedSettings.RetryCount;
            ucDatabaseInformation.AdvancedSettings.RetryInterval = parameters?.DatabaseRetryInterval ?? ucDatabaseInformation.AdvancedSettings.RetryInterval;
            ucDatabaseInformation.AdvancedSettings.TrustServerCertificate = parameters?.DatabaseTrustServerCertificate ?? ucDatabaseInformation.AdvancedSettings.TrustServerCertificate;
            ucDatabaseInformation.AdvancedSettings.UseEncryptedConnection = parameters?.DatabaseUseEncryptedConnection ?? ucDatabaseInformation.AdvancedSettings.UseEncryptedConnection;
            ucDatabaseInformation.AdvancedSettings.PostgreSqlSslMode = parameters?.PostgreSqlSslMode ?? ucDatabaseInformation.AdvancedSettings.PostgreSqlSslMode;
            ucDatabaseInformation.AdvancedSettings.CustomSqlProperties = parameters?.CustomSqlProperties?.ToList() ?? ucDatabaseInformation.AdvancedSettings.CustomSqlProperties;

            // Raised once, after every field has been loaded.
            CallDataChanged(true);
        }

        /// <summary>
        /// Copies engine, file, per-service credentials and advanced settings back into parameters.
        /// Host, database name, port and the main credentials are written only on confirmation.
        /// </summary>
        protected override void UpdateParameters()
        {
            if (parameters == null)
            {
                return;
            }

            parameters.DatabaseType = ucDatabaseInformation.Engine;
            parameters.DatabaseFile = ucDatabaseInformation.DatabaseFile;

            // A Sqlite database is a file, so every credential is cleared and the advanced
            // settings are left untouched.
            if (ucDatabaseInformation.Engine == DatabaseEngine.Sqlite)
            {
                parameters.DatabaseIntegratedSecurity = false;
                parameters.DatabaseUserName = null;
                parameters.DatabasePassword = null;
                parameters.ConsoleDatabaseUsername = null;
                parameters.ConsoleDatabasePassword = null;
                parameters.SchedulerDatabaseUsername = null;
                parameters.SchedulerDatabasePassword = null;
                parameters.VaultDatabaseUsername = null;
                parameters.VaultDatabasePassword = null;
                return;
            }

            // With integrated security, all three username/password pairs become null. Otherwise
            // they are taken from the editor, with WebApplication mapped to Vault and
            // ManagementTools mapped to Console.
            bool integratedSecurity = ucDatabaseInformation.IntegratedSecurity;
            parameters.SchedulerDatabaseUsername = integratedSecurity ? null : ucDatabaseInformation.CredentialsAdvanced.SchedulerUsername;
            parameters.SchedulerDatabasePassword = integratedSecurity ? null : ucDatabaseInformation.CredentialsAdvanced.SchedulerPassword;
            parameters.VaultDatabaseUsername = integratedSecurity ? null : ucDatabaseInformation.CredentialsAdvanced.WebApplicationUsername;
            parameters.VaultDatabasePassword = integratedSecurity ? null : ucDatabaseInformation.CredentialsAdvanced.WebApplicationPassword;
            parameters.ConsoleDatabaseUsername = integratedSecurity ? null : ucDatabaseInformation.CredentialsAdvanced.ManagementToolsUsername;
            parameters.ConsoleDatabasePassword = integratedSecurity ? null : ucDatabaseInformation.CredentialsAdvanced.ManagementToolsPassword;

            parameters.DatabaseConnectionTimeout = ucDatabaseInformation.AdvancedSettings.Timeout;
            parameters.DatabaseFailoverPartner = ucDatabaseInformation.AdvancedSettings.FailoverPartner;
            parameters.DatabaseMaxPoolSize = ucDatabaseInformation.AdvancedSettings.MaxPoolSize;
            parameters.DatabaseMinPoolSize = ucDatabaseInformation.AdvancedSettings.MinPoolSize;
            parameters.DatabaseRetryCount = ucDatabaseInformation.AdvancedSettings.RetryCount;
            parameters.DatabaseRetryInterval = ucDatabaseInformation.AdvancedSettings.RetryInterval;
            parameters.DatabaseTrustServerCertificate = ucDatabaseInformation.TrustServerCertificate;
            parameters.DatabaseUseEncryptedConnection = ucDatabaseInformation.EncryptedConnection;
            parameters.PostgreSqlSslMode = ucDatabaseInformation.AdvancedSettings.PostgreSqlSslMode;
            // The editor's list is turned into an array for the arguments.
            parameters.CustomSqlProperties = ucDatabaseInformation.AdvancedSettings.CustomSqlProperties.ToArray();
        }

        protected override void UpdateParametersOnFormConfirmationByUser()
        {
            parameters.DatabaseType = ucDatabaseInformation.Engine;
            parameters.DatabaseFile = ucDatabaseInformation.DatabaseFile;
            // The port is kept only for Mssql; any other engine stores null.
            parameters.DatabasePort = ucDatabaseInformation.Engine == DatabaseEngine.Mssql ? (int?)ucDatabaseInformation.Port : null;

            // For Sqlite, the SQL Express install is switched off and the database name is
            // cleared, and the method returns before the helper below is reached.
            if (ucDatabaseInformation.Engine == DatabaseEngine.Sqlite)
            {
                parameters.InstallSqlExpress = false;
                parameters.DatabaseName = null;
                return;
            }

            // The helper writes host, database name, security mode and main credentials into
            // parameters; false is passed as its second argument.
            SqlExpressInstallHelper.SetDatabaseInstallArguments(parameters, false, ucDatabaseInformation.Host, ucDatabaseInformation.Database,
                ucDatabaseInformation.IntegratedSecurity, ucDatabaseInformation.Username, ucDatabaseInformation.Password);
        }

        /// <summary>
        /// Only local checks are made here, with no connection. A pending SQL Express install
        /// always passes. Sqlite needs a non-blank file path that TryNormalizeFilePath accepts.
        /// Other engines need a host and a database name, plus credentials unless integrated
        /// security is on.
        /// </summary>
        protected override bool ValidateData()
        {
            if (ucDatabaseInformation.Engine == DatabaseEngine.SqlExpress && parameters.InstallSqlExpress)
            {
                return true;
            }

            if (ucDatabaseInformation.Engine == DatabaseEngine.Sqlite)
            {
                return CheckMandatoryTextValues(ucDatabaseInformation.DatabaseFile) && SqliteClient.TryNormalizeFilePath(ucDatabaseInformation.DatabaseFile, out _);
            }

            return CheckMandatoryTextValues(ucDatabaseInformation.Host, ucDatabaseInformation.Database) && CheckMandatoryCredentialsFields();
        }

        /// <summary>
        /// Flips the install flag and swaps the button text and the visibility of the editor and
        /// the notice. The button's own layout item is not changed here, so it stays as
        /// SetParameters left it.
        /// </summary>
        private void btnToggleSqlInstall_Click(object sender, EventArgs e)
        {
            parameters.InstallSqlExpress = !parameters.InstallSqlExpress;
            btnToggleSqlInstall.Text = parameters.InstallSqlExpress ? UIResources.lblUseExistingSqlInstance : UIResources.lblInstallNewSqlExpressInstance;
            databaseSettingsLayoutControlItem.Visibility = parameters.InstallSqlExpress ? LayoutVisibility.Never : LayoutVisibility.Always;
            noSqlLayoutItem.Visibility = parameters.InstallSqlExpress ? LayoutVisibility.Always : LayoutVisibility.Never;
        }

        private bool CheckMandatoryCredentialsFields()
        {
            // Integrated security needs no username or password; otherwise both must be filled.
            return ucDatabaseInformation.IntegratedSecurity || CheckMandatoryTextValues(ucDatabaseInformation.Username, ucDatabaseInformation.Password);
        }

        private void ucDatabaseInformation_DataChanged(object sender, EventArgs e)
        {
            // Forwards every edit inside the embedded editor to the page's own change
            // notification.
            CallDataChanged();
        }

        /// <summary>
        /// Sets ExistingDatabaseHasAppSettings as a side effect of validating. An invalid Sqlite
        /// path or bad credentials gives false with the flag false. A missing database gives true
        /// with the flag false. An existing database sets the flag to ContainsEncryptedData.
        /// </summary>
        private bool ValidateDatabaseInformation()
        {
            if (ucDatabaseInformation.Engine == DatabaseEngine.Sqlite && !SqliteClient.TryNormalizeFilePath(ucDatabaseInformation.DatabaseFile, out _))
            {
                parameters.ExistingDatabaseHasAppSettings = false;
                return false;
            }

            // The connection arguments are built from the editor's current values, including its
            // advanced settings.
            var info = databaseAction.GetDatabaseInfo(ucDatabaseInformation.GetConnectionStringParameters());

            if (!info.CredentialsAreValid)
            {
                parameters.ExistingDatabaseHasAppSettings = false;
                return false;
            }

            if (!info.DatabaseExists)
            {
                parameters.ExistingDatabaseHasAppSettings = false;
                return true;
            }

            parameters.ExistingDatabaseHasAppSettings = info.ContainsEncryptedData;

            // With no encrypted data the page passes at once; with encrypted data it passes only
            // if the user answers Yes in a dialog owned by the parent form.
            return !info.ContainsEncryptedData || MessageHelper.Confirmation(ParentForm, MsgResources.TheSOLROTIAInstallationYouHaveTargetedContainsEncryptedDataAreYouSureYouWantToProceedWithTheInstallation) == DialogResult.Yes;
        }

        protected override void Dispose(bool disposing)
        {
            // Releases the designer component container, if one was created, before the base class
            // disposes the control.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Places the editor at the top of the layout control, with the notice label and toggle
        /// button below it. It wires the editor's DataChanged event and the button's Click event,
        /// and brackets the setup with BeginInit/EndInit and SuspendLayout/ResumeLayout so the
        /// layout is computed once.
        /// </summary>
        private void InitializeComponent()
        {
            this.ucDatabaseInformation = new SOLROTIA.Console.UI.UserControls.UCDatabaseInformation();
            this.layoutControl = new DevExpress.XtraLayout.LayoutControl();
            this.lblNoSql = new System.Windows.Forms.Label();
            this.btnToggleSqlInstall = new DevExpress.XtraEditors.SimpleButton();
            this.Root = new DevExpress.XtraLayout.LayoutControlGroup();
            this.databaseSettingsLayoutControlItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.noSqlLayoutItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.toggleSqlInstallLayoutControlItem = new DevExpress.XtraLayout.LayoutControlItem();

            ((System.ComponentModel.ISupportInitialize)(this.layoutControl)).BeginInit();
            this.layoutControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Root)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.databaseSettingsLayoutControlItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.noSqlLayoutItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.toggleSqlInstallLayoutControlItem)).BeginInit();
            this.SuspendLayout();

            //
            // ucDatabaseInformation
            //
            this.ucDatabaseInformation.Database = "";
            this.ucDatabaseInformation.Description = "Setting Database Information";
            this.ucDatabaseInformation.DisplaySolrotiaDatabaseButtons = false;
            this.ucDatabaseInformation.DisplayNewDatabaseMessage = true;
            this.ucDatabaseInformation.DisplayVaultCredentials = true;
            this.ucDatabaseInformation.Host = "";
            this.ucDatabaseInformation.Id = "DB";
            this.ucDatabaseInformation.Image = null;
            this.ucDatabaseInformation.InstanceId = null;
            this.ucDatabaseInformation.InstanceName = null;
            this.ucDatabaseInformation.InstanceVersion = null;
            this.ucDatabaseInformation.IntegratedSecurity = false;
            this.ucDatabaseInformation.Location = new System.Drawing.Point(10, 10);
            this.ucDatabaseInformation.Margin = new System.Windows.Forms.Padding(4);
            this.ucDatabaseInformation.Name = "ucDatabaseInformation";
            this.ucDatabaseInformation.ParametersChanged = null;
            this.ucDatabaseInformation.Password = "";
            this.ucDatabaseInformation.Size = new System.Drawing.Size(587, 342);
            this.ucDatabaseInformation.SupportsLeastPermissions = false;
            this.ucDatabaseInformation.TabIndex = 0;
            this.ucDatabaseInformation.Username = "";
            this.ucDatabaseInformation.DataChanged += new System.EventHandler(this.ucDatabaseInformation_DataChanged);

            //
            // layoutControl
            //
            this.layoutControl.Controls.Add(this.lblNoSql);
            this.layoutControl.Controls.Add(this.ucDatabaseInformation);
            this.layoutControl.Controls.Add(this.btnToggleSqlInstall);
            this.layoutControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControl.Location = new System.Drawing.Point(0, 0);
            this.layoutControl.Margin = new System.Windows.Forms.Padding(0);
            this.layoutControl.Name = "layoutControl";
            this.layoutControl.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(654, 95, 650, 400);
            this.layoutControl.Root = this.Root;
            this.layoutControl.Size = new System.Drawing.Size(607, 386);
            this.layoutControl.TabIndex = 1;

            //
            // lblNoSql
            //
            this.lblNoSql.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblNoSql.Location = new System.Drawing.Point(12, 354);
            this.lblNoSql.Name = "lblNoSql";
            this.lblNoSql.Size = new System.Drawing.Size(583, 20);
            this.lblNoSql.TabIndex = 4;
            this.lblNoSql.Tag = "[Value]";
            this.lblNoSql.Text = "label1";

            //
            // btnToggleSqlInstall
            //
            this.btnToggleSqlInstall.Location = new System.Drawing.Point(187, 354);
            this.btnToggleSqlInstall.AutoWidthInLayoutControl = true;
            this.btnToggleSqlInstall.Location = new System.Drawing.Point(445, 352);
            this.btnToggleSqlInstall.Margin = new System.Windows.Forms.Padding(4);
            this.btnToggleSqlInstall.Name = "btnToggleSqlInstall";
            this.btnToggleSqlInstall.Padding = new System.Windows.Forms.Padding(10, 0, 10, 0);
            this.btnToggleSqlInstall.Size = new System.Drawing.Size(150, 22);
            this.btnToggleSqlInstall.StyleController = this.layoutControl;
            this.btnToggleSqlInstall.TabIndex = 5;
            this.btnToggleSqlInstall.Click += new System.EventHandler(this.btnToggleSqlInstall_Click);

            //
            // Root
            //
            this.Root.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.False;
            this.Root.GroupBordersVisible = false;
            this.Root.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.databaseSettingsLayoutControlItem,
            this.noSqlLayoutItem,
            this.toggleSqlInstallLayoutControlItem});
            this.Root.Name = "Root";
            this.Root.Size = new System.Drawing.Size(607, 386);
            this.Root.TextVisible = false;

            //
            // databaseSettingsLayoutControlItem
            //
            this.databaseSettingsLayoutControlItem.Control = this.ucDatabaseInformation;
            this.databaseSettingsLayoutControlItem.Location = new System.Drawing.Point(0, 0);
            this.databaseSettingsLayoutControlItem.Name = "databaseSettingsLayoutControlItem";
            this.databaseSettingsLayoutControlItem.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.databaseSettingsLayoutControlItem.Size = new System.Drawing.Size(587, 342);
            this.databaseSettingsLayoutControlItem.TextSize = new System.Drawing.Size(0, 0);
            this.databaseSettingsLayoutControlItem.TextVisible = false;

            //
            // noSqlLayoutItem
            //
            this.noSqlLayoutItem.Control = this.lblNoSql;
            this.noSqlLayoutItem.Location = new System.Drawing.Point(0, 318);
            this.noSqlLayoutItem.Name = "noSqlLayoutItem";
            this.noSqlLayoutItem.Size = new System.Drawing.Size(587, 24);
            this.noSqlLayoutItem.TextSize = new System.Drawing.Size(0, 0);
            this.noSqlLayoutItem.TextVisible = false;

            //
            // toggleSqlInstallLayoutControlItem
            //
            this.toggleSqlInstallLayoutControlItem.ContentHorzAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.toggleSqlInstallLayoutControlItem.Control = this.btnToggleSqlInstall;
            this.toggleSqlInstallLayoutControlItem.Location = new System.Drawing.Point(0, 340);
            this.toggleSqlInstallLayoutControlItem.Name = "toggleSqlInstallLayoutControlItem";
            this.toggleSqlInstallLayoutControlItem.Size = new System.Drawing.Size(587, 26);
            this.toggleSqlInstallLayoutControlItem.TextSize = new System.Drawing.Size(0, 0);
            this.toggleSqlInstallLayoutControlItem.TextVisible = false;

            //
            // UCSolrotiaServerInstallDatabaseInformation
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.layoutControl);
            this.Name = "UCSolrotiaServerInstallDatabaseInformation";
            this.Size = new System.Drawing.Size(607, 386);

            ((System.ComponentModel.ISupportInitialize)(this.layoutControl)).EndInit();
            this.layoutControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.Root)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.databaseSettingsLayoutControlItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.noSqlLayoutItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.toggleSqlInstallLayoutControlItem)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
