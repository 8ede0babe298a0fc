/*
 * Wizard page that collects the database connection settings for a standalone scheduler install,
 * moving them between an InstallSchedulerStandaloneArguments object and an embedded
 * UCDatabaseInformation control. SetParameters copies the stored values into the control,
 * UpdateParameters copies the control back into the arguments, and ValidateData checks the
 * control's current values. The chosen engine decides which fields matter: SQLite uses only a file
 * path, while any other engine uses a host, a database, and either integrated security or a
 * username and password. Edits inside the child control reach CallDataChanged through its
 * DataChanged event.
 */
using SOLROTIA.Console.Common.Business;
using SOLROTIA.Console.Common.Business.Argument;
using SOLROTIA.Console.Common.Business.Database;
using SOLROTIA.Console.UI.Controls;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Properties;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace SOLROTIA.Console.UI.UserControls.Scheduler;

/// <summary>
/// Declared with the wizard page id "DATABASE_SCHEDULER", a localized title and the scheduler
/// image; the page's state lives in the inherited parameters field.
/// </summary>
public class UCSchedulerDatabaseInfoStandalone : UCBaseWizardPage<InstallSchedulerStandaloneArguments>
{
    /// <summary>
    /// Designer container released in Dispose; InitializeComponent never assigns it, so it stays
    /// null unless something else adds components.
    /// </summary>
    private IContainer components = null;
    /// <summary>
    /// Child control that holds the database fields; it is created and wired to
    /// ucDatabaseInformation_DataChanged in InitializeComponent.
    /// </summary>
    private UCDatabaseInformation ucDatabaseInformation;

    public UCSchedulerDatabaseInfoStandalone()
        : base("DATABASE_SCHEDULER", UIResources.lblSettingDatabaseInformation, ImageResources.GetSvgLargeImage("BRAROVANScheduler"))
    {
        InitializeComponent();
    }

    /// <summary>
    /// Next is allowed only when the base page allows it and ValidateDatabaseSettings also returns
    /// true.
    /// </summary>
    public override bool CanMoveNext()
    {
        return base.CanMoveNext() && ValidateDatabaseSettings();
    }

    protected override sealed void SetParameters(InstallSchedulerStandaloneArguments installSchedulerArguments)
    {
        // Runs before the copies below, which read the inherited parameters field rather than the
        // method argument.
        base.SetParameters(installSchedulerArguments);

        // This page hides the control's extra database buttons and its new-database message,
        // whatever the designer set.
        ucDatabaseInformation.DisplaySolrotiaDatabaseButtons = false;
        ucDatabaseInformation.DisplayNewDatabaseMessage = false;
        ucDatabaseInformation.Engine = parameters.DatabaseType;
        ucDatabaseInformation.DatabaseFile = parameters.DatabaseFile;
        ucDatabaseInformation.Host = parameters.DatabaseHost;
        ucDatabaseInformation.Database = parameters.DatabaseName;
        ucDatabaseInformation.IntegratedSecurity = parameters.DatabaseIntegratedSecurity;
        ucDatabaseInformation.Username = parameters.DatabaseUserName;
        ucDatabaseInformation.Password = parameters.DatabasePassword;
        ucDatabaseInformation.CredentialsAdvanced.ManagementToolsUsername = parameters.ConsoleDatabaseUsername;
        ucDatabaseInformation.CredentialsAdvanced.ManagementToolsPassword = parameters.ConsoleDatabasePassword;
        ucDatabaseInformation.CredentialsAdvanced.SchedulerUsername = parameters.SchedulerDatabaseUsername;
        ucDatabaseInformation.CredentialsAdvanced.SchedulerPassword = parameters.SchedulerDatabasePassword;
        ucDatabaseInformation.AdvancedSettings.FailoverPartner = parameters.DatabaseFailoverPartner;
        ucDatabaseInformation.AdvancedSettings.MinPoolSize = parameters.DatabaseMinPoolSize;
        ucDatabaseInformation.AdvancedSettings.MaxPoolSize = parameters.DatabaseMaxPoolSize;
        ucDatabaseInformation.AdvancedSettings.RetryCount = parameters.DatabaseRetryCount;
        ucDatabaseInformation.AdvancedSettings.RetryInterval = parameters.DatabaseRetryInterval;
        ucDatabaseInformation.AdvancedSettings.Timeout = parameters.DatabaseConnectionTimeout;
        // Nullable flags show as unchecked: a stored null becomes false.
        ucDatabaseInformation.AdvancedSettings.TrustServerCertificate = parameters.DatabaseTrustServerCertificate ?? false;
        ucDatabaseInformation.AdvancedSettings.UseEncryptedConnection = parameters.DatabaseUseEncryptedConnection ?? false;
        // ToList hands the control a list of its own; when no custom properties are stored, the
        // control keeps the list it already has instead of receiving null.
        ucDatabaseInformation.AdvancedSettings.CustomSqlProperties = parameters.CustomSqlProperties?.ToList() ?? ucDatabaseInformation.AdvancedSettings.CustomSqlProperties;

        CallDataChanged(true);
    }

    protected override void UpdateParameters()
    {
        // Engine and file path are always written back; which other fields are kept depends on the
        // engine check below.
        parameters.DatabaseType = ucDatabaseInformation.Engine;
        parameters.DatabaseFile = ucDatabaseInformation.DatabaseFile;

        // SQLite needs no server, so the host, the database name and all three credential pairs
        // are cleared; the advanced settings are not touched in this branch and keep their earlier
        // values.
        if (parameters.DatabaseType == DatabaseEngine.SQLite)
        {
            parameters.DatabaseHost = null;
            parameters.DatabaseName = null;
            parameters.DatabaseIntegratedSecurity = false;
            parameters.DatabasePassword = null;
            parameters.DatabaseUserName = null;
            parameters.SchedulerDatabaseUsername = null;
            parameters.SchedulerDatabasePassword = null;
            parameters.ConsoleDatabaseUsername = null;
            parameters.ConsoleDatabasePassword = null;
        }
        else
        {
            parameters.DatabaseHost = ucDatabaseInformation.Host;
            parameters.DatabaseName = ucDatabaseInformation.Database;
            parameters.DatabaseIntegratedSecurity = ucDatabaseInformation.IntegratedSecurity;
            // These reads use DatabaseIntegratedSecurity as assigned on the line above, so the
            // order matters: with integrated security on, all six credential fields become null
            // even if the control still holds typed text.
            parameters.DatabasePassword = parameters.DatabaseIntegratedSecurity ? null : ucDatabaseInformation.Password;
            parameters.DatabaseUserName = parameters.DatabaseIntegratedSecurity ? null : ucDatabaseInformation.Username;
            parameters.SchedulerDatabaseUsername = parameters.DatabaseIntegratedSecurity ? null : ucDatabaseInformation.CredentialsAdvanced.SchedulerUsername;
            parameters.SchedulerDatabasePassword = parameters.DatabaseIntegratedSecurity ? null : ucDatabaseInformation.CredentialsAdvanced.SchedulerPassword;
            parameters.ConsoleDatabaseUsername = parameters.DatabaseIntegratedSecurity ? null : ucDatabaseInformation.CredentialsAdvanced.ManagementToolsUsername;
            parameters.ConsoleDatabasePassword = parameters.DatabaseIntegratedSecurity ? null : ucDatabaseInformation.CredentialsAdvanced.ManagementToolsPassword;
            parameters.DatabaseConnectionTimeout = ucDatabaseInformation.AdvancedSettings.Timeout;
            parameters.DatabaseFailoverPartner = ucDatabaseInformation.AdvancedSettings.FailoverPartner;
            parameters.DatabaseMaxPoolSize = ucDatabaseInformation.AdvancedSettings.MaxPoolSize;
            parameters.DatabaseMinPoolSize = ucDatabaseInformation.AdvancedSettings.MinPoolSize;
            parameters.DatabaseRetryCount = ucDatabaseInformation.AdvancedSettings.RetryCount;
            parameters.DatabaseRetryInterval = ucDatabaseInformation.AdvancedSettings.RetryInterval;
            parameters.DatabaseTrustServerCertificate = ucDatabaseInformation.AdvancedSettings.TrustServerCertificate;
            parameters.DatabaseUseEncryptedConnection = ucDatabaseInformation.AdvancedSettings.UseEncryptedConnection;
            // Stored as an array; SetParameters turns it back into a list for the control.
            parameters.CustomSqlProperties = ucDatabaseInformation.AdvancedSettings.CustomSqlProperties.ToArray();
        }
    }

    /// <summary>
    /// Checks the control's current values rather than parameters. A server engine needs a host and
    /// a database plus credentials; SQLite needs a non-empty file path that
    /// SqliteClient.TryNormalizeFilePath accepts, and the normalized path itself is discarded.
    /// </summary>
    protected override bool ValidateData()
    {
        if (ucDatabaseInformation.Engine != DatabaseEngine.SQLite)
        {
            return CheckMandatoryTextValues(ucDatabaseInformation.Host, ucDatabaseInformation.Database)
                    && CheckMandatoryCredentialsFields();
        }
        else
        {
            return CheckMandatoryTextValues(ucDatabaseInformation.DatabaseFile)
                    && SqliteClient.TryNormalizeFilePath(ucDatabaseInformation.DatabaseFile, out _);
        }
    }

    /// <summary>
    /// Integrated security makes the username and password optional; otherwise both must pass
    /// CheckMandatoryTextValues.
    /// </summary>
    private bool CheckMandatoryCredentialsFields()
    {
        return ucDatabaseInformation.IntegratedSecurity || CheckMandatoryTextValues(ucDatabaseInformation.Username, ucDatabaseInformation.Password);
    }

    /// <summary>
    /// Forwards edits made inside the child control to the wizard, calling CallDataChanged without
    /// the argument that SetParameters passes.
    /// </summary>
    private void ucDatabaseInformation_DataChanged(object sender, EventArgs e)
    {
        CallDataChanged();
    }

    private bool ValidateDatabaseSettings()
    {
        return true;
    }

    /// <summary>
    /// Disposes the designer container if there is one, then lets the base class release the rest.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    #region Component Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
            ucDatabaseInformation = new UCDatabaseInformation();
            SuspendLayout();
            // 
            // ucDatabaseInformation
            // 
            ucDatabaseInformation.Database = "";
            ucDatabaseInformation.Description = "Setting Database Information";
            ucDatabaseInformation.DisplaySolrotiaDatabaseButtons = false;
            ucDatabaseInformation.DisplayVaultCredentials = false;
            ucDatabaseInformation.Dock = DockStyle.Fill;
            ucDatabaseInformation.Host = "";
            ucDatabaseInformation.Id = "DB";
            ucDatabaseInformation.Image = null;
            ucDatabaseInformation.InstanceId = null;
            ucDatabaseInformation.InstanceName = null;
            ucDatabaseInformation.InstanceVersion = null;
            ucDatabaseInformation.IntegratedSecurity = false;
            ucDatabaseInformation.Location = new Point(0, 0);
            ucDatabaseInformation.Margin = new Padding(4);
            ucDatabaseInformation.Name = "ucDatabaseInformation";
            ucDatabaseInformation.ParametersChanged = null;
            ucDatabaseInformation.Password = "";
            ucDatabaseInformation.Size = new Size(586, 361);
            ucDatabaseInformation.SupportsLeastPermissions = false;
            ucDatabaseInformation.TabIndex = 0;
            ucDatabaseInformation.Username = "";
            ucDatabaseInformation.DataChanged += ucDatabaseInformation_DataChanged;
            // 
            // UCSchedulerDatabaseInfoStandalone
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(ucDatabaseInformation);
            Name = "UCSchedulerDatabaseInfoStandalone";
            Size = new Size(586, 361);
            ResumeLayout(false);
        }

    #endregion
}
