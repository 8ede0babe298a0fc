/*
 * A wizard page over InstallArguments that collects database connection settings: engine, host,
 * port or SQLite file, database name, authentication type and credentials. Most actions take a
 * fresh snapshot of the editors through GetConnectionStringParameters and pass it to the
 * DatabaseAction built in the constructor, which runs tests, database selection, creation, update,
 * schema export and version lookups. UpdateEngineEditState shows or hides fields for the selected
 * engine and then calls UpdateCredentialsEditState, so both combos must be filled before it runs.
 * Edits to most fields, and accepted advanced dialogs, raise DataChanged. The username and
 * password editors also keep the CredentialsAdvanced accounts in step while their values change.
 */
using System;
using System.ComponentModel;
using System.Security.Authentication;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using Daldevel.Images;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Properties;
using SOLROTIA.Console.Common.Business;
using SOLROTIA.Console.Common.Business.Argument;
using SOLROTIA.Console.Common.Business.Database;
using SOLROTIA.Console.Common.Business.Instance.Enums;
using SOLROTIA.Console.UI.Actions;
using SOLROTIA.Console.UI.Business.Models;
using SOLROTIA.Console.UI.Controls;
using SOLROTIA.Console.UI.Form.DatabaseInformation;
using SOLROTIA.Console.UI.Helper;

namespace SOLROTIA.Console.UI.UserControls;

public class UCDatabaseInformation : UCBaseWizardPage<InstallArguments>
{
    /// <summary>
    /// Created once from the context path; every database operation started from this page goes
    /// through it.
    /// </summary>
    private readonly DatabaseAction databaseAction;
    /// <summary>
    /// Written only by SetSolrotiaDatabaseButtonVisibility, so it always matches the visibility of
    /// the management buttons.
    /// </summary>
    private bool displaySolrotiaDatabaseButtons;
    /// <summary>
    /// Only forwarded to the advanced credentials dialog; the page's own layout does not depend on
    /// it.
    /// </summary>
    private bool displayVaultCredentials;

    /// <summary>
    /// Owns the two save dialogs and is disposed in Dispose.
    /// </summary>
    private IContainer components;
    private GroupControl DatabaseGroup;
    private SimpleButton butAdvancedSettings;
    private SimpleButton butTestConnection;
    private LabelControl lblHost;
    private LabelControl lblDatabase;
    private LineLabelControl lblCredentials;
    private LineLabelControl lblDatabase1;
    private TableLayoutPanel tableLayoutPanel1;
    private ButtonEdit txtHost;
    private ButtonEdit txtDatabase;
    private SimpleButton butAdvancedCredentials;
    private TextEdit txtPasswordDatabase;
    private LabelControl lblPassword;
    private TextEdit txtUsernameDatabase;
    private LabelControl lblUserName;
    private SimpleButton butCreateDatabase;
    private SimpleButton butUpdateDatabase;
    private SimpleButton butSaveDatabaseSchema;
    private SimpleButton butViewDatabaseVersion;
    private XtraSaveFileDialog sfdSaveSchema;
    private ComboBoxEdit cbxDatabaseCredentialOptions;
    private ComboBoxEdit cbDatabaseEngine;
    private SpinEdit numPort;
    private LabelControl lblDatabaseEngine;
    private LabelControl lblPort;
    private LabelControl lblDatabaseFile;
    private ButtonEdit txtDatabaseFile;
    /// <summary>
    /// OverwritePrompt is turned off, so choosing an existing SQLite file raises no overwrite
    /// question.
    /// </summary>
    private XtraSaveFileDialog sfdDatabaseFile;
    private LabelControl lblAuthenticationType;
    private LabelControl lblInfoCreateDatabase;
    private PanelControl pnlInformationNewDatabase;
    private PictureBox imgInformation;

    /// <summary>
    /// The cast is needed because a bare null matches both the string and the InstallArguments
    /// constructors.
    /// </summary>
    public UCDatabaseInformation() : this((string) null)
    {
    }

    /// <summary>
    /// Replaced by the dialog's result when the advanced settings dialog is accepted; its values
    /// feed the connection parameters.
    /// </summary>
    public AdvancedSettings AdvancedSettings { get; private set; } = new AdvancedSettings();

    /// <summary>
    /// Changed in place by the username and password changing handlers, and replaced when the
    /// advanced credentials dialog returns a result.
    /// </summary>
    public CredentialsAdvanced CredentialsAdvanced { get; private set; } = new CredentialsAdvanced();

    public UCDatabaseInformation(string context) : base("DB", Daldevel.RemoteDesktopManager.Properties.UIResources.lblSettingDatabaseInformation,
        ImageResources.GetSvgLargeImage("SOLROTIA"))
    {
        // Must run first, because every following line uses controls that it creates.
        InitializeComponent();

        // The base constructor has already run at this point, so SplashScreenManager is available.
        databaseAction = new DatabaseAction(context, SplashScreenManager, this);

        // Both combos need their items before UpdateEngineEditState reads SelectedEngine and
        // IntegratedSecurity below.
        ComboHelper.FillEnumCombo(cbxDatabaseCredentialOptions, DatabaseAuthenticationType.SQLServer);
        ComboHelper.FillEnumCombo(cbDatabaseEngine, DatabaseEngine.MicrosoftSqLServer);

        lblDatabaseEngine.Text = UIResources.lblDatabaseEngine;
        lblDatabaseFile.Text = UIResources.lblFile;
        lblPort.Text = UIResources.lblPort;

        // Prepares the SQLite file dialog before TxtDatabaseFile_ButtonClick uses it.
        SqliteFileHelper.InitializeSaveDialog(sfdDatabaseFile);

        // The designer hides port and file and shows everything else whatever the engine is, so
        // the layout is aligned with the initial engine here.
        UpdateEngineEditState();

        imgInformation.Image = ImageResources.GetSvgLargeImage("Information", ImagePaletteType.Blue);
    }

    public UCDatabaseInformation(InstallArguments parameters) : this(parameters.SOLROTIAPath)
    {
        // Runs only after the chained constructor has built and configured every control.
        SetParameters(parameters);
    }

    /// <summary>
    /// Raised by edits to host, database, file, username, password, engine or authentication type,
    /// and by accepted advanced dialogs; port edits have no handler and do not raise it.
    /// </summary>
    public event EventHandler DataChanged;

    public string Database
    {
        get => txtDatabase.Text;
        set => txtDatabase.Text = value;
    }

    [Category("Data"), Description("SQLite database file")]
    public string DatabaseFile
    {
        get => txtDatabaseFile.Text;
        set => txtDatabaseFile.Text = value;
    }

    [Category("Behavior"), Description("Indicate if you display the buttons to manage a Daldevel Server database")]
    public bool DisplaySolrotiaDatabaseButtons
    {
        get => displaySolrotiaDatabaseButtons;
        // The setter also changes the visibility of buttons and of the new-database panel, not
        // just the field.
        set => SetSolrotiaDatabaseButtonVisibility(value);
    }

    [Category("Behavior"), Description("Indicate if you display the message for a new database")]
    public bool DisplayNewDatabaseMessage
    {
        get => pnlInformationNewDatabase.Visible;
        // DisplaySolrotiaDatabaseButtons sets this panel to the opposite of the buttons, so
        // whichever property is set last decides.
        set => pnlInformationNewDatabase.Visible = value;
    }

    [Category("Behavior"), Description("Indicate if you display vault credentials input in the advanced credentials form")]
    public bool DisplayVaultCredentials
    {
        get => displayVaultCredentials;
        set => displayVaultCredentials = value;
    }

    public bool EncryptedConnection => AdvancedSettings.UseEncryptedConnection;

    [Category("Data")]
    public DatabaseEngine Engine
    {
        get => SelectedEngine;
        set
        {
            // If the value actually changes, the combo's change handler also resets Port to the
            // engine's default, so set Engine before Port.
            ComboHelper.SetValue(cbDatabaseEngine, value);
            UpdateEngineEditState();
        }
    }

    [Category("Data"), Description("Database host")]
    public string Host
    {
        get => txtHost.Text;
        set => txtHost.Text = value;
    }

    [Browsable(false)]
    public string InstanceId { get; set; }

    [Browsable(false)]
    public string InstanceName { get; set; }

    [Browsable(false)]
    public InstanceType InstanceType { get; set; }

    [Browsable(false)]
    public string InstanceVersion { get; set; }

    [Category("Data"), Description("Indicate the use of integrated security for database authentication")]
    public bool IntegratedSecurity
    {
        // True only for SQLServerIntegratedSecurity; every other authentication type reads as
        // false.
        get => ComboHelper.GetValue<DatabaseAuthenticationType>(cbxDatabaseCredentialOptions) == DatabaseAuthenticationType.SQLServerIntegratedSecurity;
        set
        {
            // False always maps to SQLServer, so setting false replaces any other selected type.
            ComboHelper.SetValue(cbxDatabaseCredentialOptions, value
                ? DatabaseAuthenticationType.SQLServerIntegratedSecurity
                : DatabaseAuthenticationType.SQLServer);
            UpdateCredentialsEditState();
        }
    }

    [Category("Data"), Description("Indicate the use of PostgreSQL as the database engine")]
    public bool IsPostgreSql
    {
        get => SelectedEngine == DatabaseEngine.PostgreSql;
        set
        {
            // As with Engine, a real change resets Port through the change handler; false selects
            // Microsoft SQL Server.
            ComboHelper.SetValue(cbDatabaseEngine, value ? DatabaseEngine.PostgreSql : DatabaseEngine.MicrosoftSqLServer);
            UpdateEngineEditState();
        }
    }

    [Category("Data"), Description("Database user password")]
    public string Password
    {
        get => txtPasswordDatabase.Text;
        set => txtPasswordDatabase.Text = value;
    }

    [Category("Data"), Description("Database port")]
    public int Port
    {
        // numPort is limited to whole numbers up to 65535 in InitializeComponent, so the int cast
        // drops no fraction.
        get => (int) numPort.Value;
        set => numPort.Value = value;
    }

    /// <summary>
    /// Only passed on to the advanced credentials dialog.
    /// </summary>
    public bool SupportsLeastPermissions { get; set; }

    public bool TrustServerCertificate => AdvancedSettings.TrustServerCertificate;

    [Category("Data"), Description("Database username")]
    public string Username
    {
        get => txtUsernameDatabase.Text;
        set => txtUsernameDatabase.Text = value;
    }

    /// <summary>
    /// Read from the combo on every access, never cached.
    /// </summary>
    private DatabaseEngine SelectedEngine => ComboHelper.GetValue<DatabaseEngine>(cbDatabaseEngine);

    /// <summary>
    /// Builds a new snapshot on each call; fields hidden for the current engine are still copied,
    /// so a SQLite page still carries host, port and username text.
    /// </summary>
    public ConnectionStringParameters GetConnectionStringParameters()
    {
        return new ConnectionStringParameters
        {
            Host = txtHost.Text,
            FilePath = DatabaseFile,
            Engine = SelectedEngine,
            PostgreSqlSslMode = AdvancedSettings.PostgreSqlSslMode,
            Port = (int) numPort.Value,
            UserId = txtUsernameDatabase.Text,
            Password = txtPasswordDatabase.Text,
            Database = txtDatabase.Text,
            IntegratedSecurity = IntegratedSecurity,
            FailoverPartner = AdvancedSettings.FailoverPartner,
            MaxPoolSize = AdvancedSettings.MaxPoolSize,
            MinPoolSize = AdvancedSettings.MinPoolSize,
            RetryCount = AdvancedSettings.RetryCount,
            RetryInterval = AdvancedSettings.RetryInterval,
            Timeout = AdvancedSettings.Timeout,
            TrustServerCertificate = TrustServerCertificate,
            EncryptedConnection = EncryptedConnection,
            CustomSqlProperties = AdvancedSettings.CustomSqlProperties
        };
    }

    private void ButCreateDatabase_Click(object sender, EventArgs e)
    {
        databaseAction.CreateDatabase(GetConnectionStringParameters(), InstanceId);
    }

    private void ButSaveDatabaseSchema_Click(object sender, EventArgs e)
    {
        // When the dialog is cancelled, nothing is saved and DatabaseAction is not called.
        if (sfdSaveSchema.ShowDialog(ParentForm) != DialogResult.OK)
        {
            return;
        }

        databaseAction.SaveSchema(GetConnectionStringParameters(), sfdSaveSchema.FileName, InstanceId);
    }

    private void ButUpdateDatabase_Click(object sender, EventArgs e)
    {
        databaseAction.UpdateDatabase(GetConnectionStringParameters(), InstanceId, InstanceType);
    }

    private void ButViewDatabaseVersion_Click(object sender, EventArgs e)
    {
        databaseAction.GetDatabaseVersion(GetConnectionStringParameters());
    }

    /// <summary>
    /// Switching engine overwrites any typed port with the new engine's default before the layout
    /// refresh and the notification.
    /// </summary>
    private void CbDatabaseEngine_EditValueChanged(object sender, EventArgs e)
    {
        numPort.Value = SelectedEngine.GetDefaultPort();
        UpdateEngineEditState();
        OnDataChanged(sender, e);
    }

    private void CbxDatabaseCredentialOptions_EditValueChanged(object sender, EventArgs e)
    {
        // Refreshes the editors' enabled state before listeners are told about the change.
        UpdateCredentialsEditState();
        OnDataChanged(sender, e);
    }

    private void MandatoryData_EditValueChanged(object sender, EventArgs e)
    {
        OnDataChanged(sender, e);
    }

    private void OnDataChanged(object sender, EventArgs e)
    {
        DataChanged?.Invoke(sender, e);
    }

    private void SetSolrotiaDatabaseButtonVisibility(bool visibility)
    {
        displaySolrotiaDatabaseButtons = visibility;
        butUpdateDatabase.Visible = visibility;
        butViewDatabaseVersion.Visible = visibility;
        butSaveDatabaseSchema.Visible = visibility;
        // The new-database panel is shown exactly when the management buttons are hidden.
        pnlInformationNewDatabase.Visible = !visibility;

        // Only under an attached debugger does the create button follow the same visibility, with
        // a flat red style and a tooltip; otherwise it keeps its designer state, hidden.
        if (System.Diagnostics.Debugger.IsAttached)
        {
            butCreateDatabase.Visible = visibility;
            butCreateDatabase.LookAndFeel.Style = LookAndFeelStyle.Flat;
            butCreateDatabase.Appearance.BackColor = System.Drawing.Color.Red;
            butCreateDatabase.ToolTip = "Just creating the database is not enough we need to fill AppSettings, DataSourceSettings and Create an Admin. Maybe do the same thing RDM does with sql database. Alex T. 2020-06-30";
        }
    }

    private void SimpleButtonAdvancedSettings_Click(object sender, EventArgs e)
    {
        // The dialog receives the current engine flag together with the existing settings.
        var isPostgreSql = SelectedEngine == DatabaseEngine.PostgreSql;
        using var form = new FrmAdvancedSettings(AdvancedSettings, isPostgreSql);
        if (form.ShowDialog(this) != DialogResult.OK)
        {
            return;
        }

        // Only on OK are the settings replaced and DataChanged raised; Cancel keeps the previous
        // object.
        AdvancedSettings = form.AdvancedSettings;
        OnDataChanged(this, EventArgs.Empty);
    }

    private void SimpleButtonCredentialsAdvanced_Click(object sender, EventArgs e)
    {
        // The dialog gets a connection snapshot plus whether the update button is visible, which
        // follows DisplaySolrotiaDatabaseButtons.
        var credentialsAdvanced = FrmCredentialsAdvanced.Show(this, GetConnectionStringParameters(), CredentialsAdvanced, InstanceType,
            butUpdateDatabase.Visible, SupportsLeastPermissions, InstanceId, displayVaultCredentials);
        // A null result means the dialog was left without a result; nothing is changed.
        if (credentialsAdvanced == null)
        {
            return;
        }

        CredentialsAdvanced = credentialsAdvanced;

        // The main username and password editors then show the management tools account chosen in
        // the dialog.
        txtUsernameDatabase.Text = credentialsAdvanced.ManagementToolsUsername;
        txtPasswordDatabase.Text = credentialsAdvanced.ManagementToolsPassword;

        OnDataChanged(this, EventArgs.Empty);
    }

    private void SimpleButtonTestServer_Click(object sender, EventArgs e)
    {
        TestServerConnection();
    }

    private void TestServerConnection()
    {
        ConnectionStringParameters param = GetConnectionStringParameters();

        // When validation fails, no test dialog is opened.
        if (!databaseAction.ValidateDatabaseTarget(param))
        {
            return;
        }

        using FrmTestDatabase testDatabase = new(param);
        testDatabase.ShowDialog();
    }

    private void TxtDatabaseFile_ButtonClick(object sender, ButtonPressedEventArgs e)
    {
        // The current path is offered as the starting point; DatabaseFile changes only when a file
        // was chosen.
        if (!SqliteFileHelper.TrySelectFile(sfdDatabaseFile, ParentForm, DatabaseFile, out var selectedFile))
        {
            return;
        }

        // The assignment goes through txtDatabaseFile, whose change handler raises DataChanged.
        DatabaseFile = selectedFile;
    }

    private void TxtDatabase_ButtonClick(object sender, ButtonPressedEventArgs e)
    {
        ConnectionStringParameters param = GetConnectionStringParameters();

        try
        {
            // The returned parameters overwrite the credentials and database name in the editors.
            ConnectionStringParameters retParam = databaseAction.SelectDatabase(param);

            txtUsernameDatabase.Text = retParam.UserId;
            txtPasswordDatabase.Text = retParam.Password;
            txtDatabase.Text = retParam.Database;
            // Set last, so that the enabled state of the username and password editors is worked
            // out again for the returned authentication mode.
            IntegratedSecurity = retParam.IntegratedSecurity;
        }
        catch (InvalidCredentialException err)
        {
            // Only InvalidCredentialException is caught; if SelectDatabase throws it, the editors
            // keep their values and the message is shown over the parent form.
            MessageHelper.Error(ParentForm, err.Message, false);
        }
    }

    private void TxtHost_ButtonClick(object sender, ButtonPressedEventArgs e)
    {
        var selectedServerInstance = databaseAction.SelectServerInstance();
        // An empty or whitespace result leaves the host unchanged.
        if (string.IsNullOrWhiteSpace(selectedServerInstance))
        {
            return;
        }

        txtHost.Text = selectedServerInstance;
    }

    /// <summary>
    /// The management tools password always takes the new value; the scheduler and web application
    /// passwords follow only while empty or still equal to the old main value, compared without
    /// case. Example: old "abc", scheduler "ABC", new "xyz" gives scheduler "xyz"; a scheduler
    /// password of "other" stays as it is.
    /// </summary>
    private void txtPasswordDatabase_EditValueChanging(object sender, ChangingEventArgs e)
    {
        CredentialsAdvanced.ManagementToolsPassword = (string) e.NewValue;

        if (string.IsNullOrWhiteSpace(CredentialsAdvanced.SchedulerPassword)
            || CredentialsAdvanced.SchedulerPassword.Equals((string) e.OldValue, StringComparison.OrdinalIgnoreCase))
        {
            CredentialsAdvanced.SchedulerPassword = (string) e.NewValue;
        }

        if (string.IsNullOrWhiteSpace(CredentialsAdvanced.WebApplicationPassword)
            || CredentialsAdvanced.WebApplicationPassword.Equals((string) e.OldValue, StringComparison.OrdinalIgnoreCase))
        {
            CredentialsAdvanced.WebApplicationPassword = (string) e.NewValue;
        }
    }

    /// <summary>
    /// The same following rule as for the password. Example: old "sa", web application "SA", new
    /// "admin" gives web application "admin", while a distinct web application name is kept.
    /// </summary>
    private void txtUsernameDatabase_EditValueChanging(object sender, ChangingEventArgs e)
    {
        CredentialsAdvanced.ManagementToolsUsername = (string) e.NewValue;

        if (string.IsNullOrWhiteSpace(CredentialsAdvanced.SchedulerUsername)
            || CredentialsAdvanced.SchedulerUsername.Equals((string) e.OldValue, StringComparison.OrdinalIgnoreCase))
        {
            CredentialsAdvanced.SchedulerUsername = (string) e.NewValue;
        }

        if (string.IsNullOrWhiteSpace(CredentialsAdvanced.WebApplicationUsername)
            || CredentialsAdvanced.WebApplicationUsername.Equals((string) e.OldValue, StringComparison.OrdinalIgnoreCase))
        {
            CredentialsAdvanced.WebApplicationUsername = (string) e.NewValue;
        }
    }

    private void UpdateCredentialsEditState()
    {
        // The editors are disabled, not hidden, and their text still goes into the connection
        // parameters.
        txtUsernameDatabase.Enabled = !IntegratedSecurity;
        txtPasswordDatabase.Enabled = !IntegratedSecurity;
    }

    private void UpdateEngineEditState()
    {
        var isPostgreSql = SelectedEngine == DatabaseEngine.PostgreSql;
        var isSqlite = SelectedEngine == DatabaseEngine.Sqlite;

        // The port is shown only for PostgreSQL; for SQL Server it is hidden, yet its value is
        // still copied into the parameters.
        numPort.Visible = isPostgreSql;
        lblPort.Visible = isPostgreSql;
        // The port and file editors share grid row 3, so at most one of them is visible; for SQL
        // Server neither is.
        txtDatabaseFile.Visible = isSqlite;
        lblDatabaseFile.Visible = isSqlite;

        txtHost.Visible = !isSqlite;
        lblHost.Visible = !isSqlite;
        txtDatabase.Visible = !isSqlite;
        lblDatabase.Visible = !isSqlite;
        // The authentication type is offered only when the engine is neither PostgreSQL nor
        // SQLite.
        cbxDatabaseCredentialOptions.Visible = !isPostgreSql && !isSqlite;
        lblAuthenticationType.Visible = !isPostgreSql && !isSqlite;
        lblCredentials.Visible = !isSqlite;
        txtUsernameDatabase.Visible = !isSqlite;
        lblUserName.Visible = !isSqlite;
        txtPasswordDatabase.Visible = !isSqlite;
        lblPassword.Visible = !isSqlite;
        butAdvancedCredentials.Visible = !isSqlite;
        butAdvancedSettings.Visible = !isSqlite;

        // PostgreSQL forces the SQLServer type, so IntegratedSecurity reads false and the
        // credential editors stay enabled.
        if (isPostgreSql)
        {
            ComboHelper.SetValue(cbxDatabaseCredentialOptions, DatabaseAuthenticationType.SQLServer);
        }

        // Needed because the forced authentication type above can change IntegratedSecurity.
        UpdateCredentialsEditState();
    }

    // UserControl overrides dispose to clean up the component list.
    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }

        base.Dispose(disposing);
    }

    /// <summary>
    /// Lays out a three-column, fourteen-row grid: engine, host, port or file and database occupy
    /// rows 1 to 4, the create, update, schema and version buttons sit in column 2 on rows 5 to 8,
    /// and credentials start at row 9. Update and version buttons start visible while create and
    /// schema start hidden. Host, database, file, username and password editors share
    /// MandatoryData_EditValueChanged.
    /// </summary>
    private void InitializeComponent()
    {
        components = new Container();
        DatabaseGroup = new GroupControl();
        tableLayoutPanel1 = new TableLayoutPanel();
        butAdvancedCredentials = new SimpleButton();
        txtPasswordDatabase = new TextEdit();
        lblPassword = new LabelControl();
        txtUsernameDatabase = new TextEdit();
        lblUserName = new LabelControl();
        lblDatabase1 = new LineLabelControl();
        lblAuthenticationType = new LabelControl();
        lblCredentials = new LineLabelControl();
        cbxDatabaseCredentialOptions = new ComboBoxEdit();
        butTestConnection = new SimpleButton();
        lblHost = new LabelControl();
        txtDatabase = new ButtonEdit();
        txtHost = new ButtonEdit();
        cbDatabaseEngine = new ComboBoxEdit();
        numPort = new SpinEdit();
        lblDatabaseEngine = new LabelControl();
        lblPort = new LabelControl();
        lblDatabaseFile = new LabelControl();
        txtDatabaseFile = new ButtonEdit();
        butAdvancedSettings = new SimpleButton();
        lblDatabase = new LabelControl();
        butCreateDatabase = new SimpleButton();
        butUpdateDatabase = new SimpleButton();
        butSaveDatabaseSchema = new SimpleButton();
        butViewDatabaseVersion = new SimpleButton();
        pnlInformationNewDatabase = new PanelControl();
        imgInformation = new PictureBox();
        lblInfoCreateDatabase = new LabelControl();
        sfdSaveSchema = new XtraSaveFileDialog(components);
        sfdDatabaseFile = new XtraSaveFileDialog(components);
        ((ISupportInitialize) DatabaseGroup).BeginInit();
        DatabaseGroup.SuspendLayout();
        tableLayoutPanel1.SuspendLayout();
        ((ISupportInitialize) txtPasswordDatabase.Properties).BeginInit();
        ((ISupportInitialize) txtUsernameDatabase.Properties).BeginInit();
        ((ISupportInitialize) cbxDatabaseCredentialOptions.Properties).BeginInit();
        ((ISupportInitialize) txtDatabase.Properties).BeginInit();
        ((ISupportInitialize) txtHost.Properties).BeginInit();
        ((ISupportInitialize) cbDatabaseEngine.Properties).BeginInit();
        ((ISupportInitialize) numPort.Properties).BeginInit();
        ((ISupportInitialize) txtDatabaseFile.Properties).BeginInit();
        ((ISupportInitialize) pnlInformationNewDatabase).BeginInit();
        pnlInformationNewDatabase.SuspendLayout();
        ((ISupportInitialize) imgInformation).BeginInit();
        SuspendLayout();
        //
        // DatabaseGroup
        //
        DatabaseGroup.BorderStyle = BorderStyles.NoBorder;
        DatabaseGroup.Controls.Add(tableLayoutPanel1);
        DatabaseGroup.Dock = DockStyle.Fill;
        DatabaseGroup.Location = new System.Drawing.Point(0, 0);
        DatabaseGroup.Name = "DatabaseGroup";
        DatabaseGroup.ShowCaption = false;
        DatabaseGroup.Size = new System.Drawing.Size(586, 361);
        DatabaseGroup.TabIndex = 76;
        DatabaseGroup.Text = "Database";
        //
        // tableLayoutPanel1
        //
        tableLayoutPanel1.ColumnCount = 3;
        tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 136F));
        tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 248F));
        tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 335F));
        tableLayoutPanel1.Controls.Add(butAdvancedCredentials, 2, 12);
        tableLayoutPanel1.Controls.Add(txtPasswordDatabase, 1, 12);
        tableLayoutPanel1.Controls.Add(lblPassword, 0, 12);
        tableLayoutPanel1.Controls.Add(txtUsernameDatabase, 1, 11);
        tableLayoutPanel1.Controls.Add(lblUserName, 0, 11);
        tableLayoutPanel1.Controls.Add(lblDatabase1, 0, 0);
        tableLayoutPanel1.Controls.Add(lblAuthenticationType, 0, 10);
        tableLayoutPanel1.Controls.Add(lblCredentials, 0, 9);
        tableLayoutPanel1.Controls.Add(cbxDatabaseCredentialOptions, 1, 10);
        tableLayoutPanel1.Controls.Add(butTestConnection, 2, 2);
        tableLayoutPanel1.Controls.Add(lblHost, 0, 2);
        tableLayoutPanel1.Controls.Add(txtDatabase, 1, 4);
        tableLayoutPanel1.Controls.Add(txtHost, 1, 2);
        tableLayoutPanel1.Controls.Add(butAdvancedSettings, 1, 5);
        tableLayoutPanel1.Controls.Add(lblDatabase, 0, 4);
        tableLayoutPanel1.Controls.Add(butCreateDatabase, 2, 5);
        tableLayoutPanel1.Controls.Add(butUpdateDatabase, 2, 6);
        tableLayoutPanel1.Controls.Add(butSaveDatabaseSchema, 2, 7);
        tableLayoutPanel1.Controls.Add(butViewDatabaseVersion, 2, 8);
        tableLayoutPanel1.Controls.Add(pnlInformationNewDatabase, 0, 7);
        tableLayoutPanel1.Controls.Add(lblDatabaseEngine, 0, 1);
        tableLayoutPanel1.Controls.Add(cbDatabaseEngine, 1, 1);
        tableLayoutPanel1.Controls.Add(lblPort, 0, 3);
        tableLayoutPanel1.Controls.Add(numPort, 1, 3);
        tableLayoutPanel1.Controls.Add(lblDatabaseFile, 0, 3);
        tableLayoutPanel1.Controls.Add(txtDatabaseFile, 1, 3);
        tableLayoutPanel1.Dock = DockStyle.Fill;
        tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
        tableLayoutPanel1.Name = "tableLayoutPanel1";
        tableLayoutPanel1.Padding = new Padding(10);
        tableLayoutPanel1.RowCount = 14;
        tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 25F));
        tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 25F));
        tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 25F));
        tableLayoutPanel1.RowStyles.Add(new RowStyle());
        tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 25F));
        tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 25F));
        tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 25F));
        tableLayoutPanel1.RowStyles.Add(new RowStyle());
        tableLayoutPanel1.RowStyles.Add(new RowStyle());
        tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 36F));
        tableLayoutPanel1.RowStyles.Add(new RowStyle());
        tableLayoutPanel1.RowStyles.Add(new RowStyle());
        tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 25F));
        tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
        tableLayoutPanel1.Size = new System.Drawing.Size(586, 361);
        tableLayoutPanel1.TabIndex = 126;
        //
        // butAdvancedCredentials
        //
        butAdvancedCredentials.Appearance.Options.UseTextOptions = true;
        butAdvancedCredentials.Appearance.TextOptions.Trimming = Trimming.EllipsisCharacter;
        butAdvancedCredentials.Location = new System.Drawing.Point(397, 277);
        butAdvancedCredentials.Name = "butAdvancedCredentials";
        butAdvancedCredentials.Size = new System.Drawing.Size(182, 19);
        butAdvancedCredentials.TabIndex = 13;
        butAdvancedCredentials.Text = "Advanced Credentials";
        butAdvancedCredentials.Click += SimpleButtonCredentialsAdvanced_Click;
        //
        // txtPasswordDatabase
        //
        txtPasswordDatabase.Location = new System.Drawing.Point(149, 277);
        txtPasswordDatabase.Name = "txtPasswordDatabase";
        txtPasswordDatabase.Properties.PasswordChar = '●';
        txtPasswordDatabase.Size = new System.Drawing.Size(225, 20);
        txtPasswordDatabase.TabIndex = 12;
        txtPasswordDatabase.EditValueChanged += MandatoryData_EditValueChanged;
        txtPasswordDatabase.EditValueChanging += txtPasswordDatabase_EditValueChanging;
        //
        // lblPassword
        //
        lblPassword.Dock = DockStyle.Top;
        lblPassword.Location = new System.Drawing.Point(13, 277);
        lblPassword.Name = "lblPassword";
        lblPassword.Padding = new Padding(0, 3, 0, 0);
        lblPassword.Size = new System.Drawing.Size(46, 16);
        lblPassword.TabIndex = 129;
        lblPassword.Text = "Password";
        //
        // txtUsernameDatabase
        //
        txtUsernameDatabase.Location = new System.Drawing.Point(149, 251);
        txtUsernameDatabase.Name = "txtUsernameDatabase";
        txtUsernameDatabase.Size = new System.Drawing.Size(225, 20);
        txtUsernameDatabase.TabIndex = 11;
        txtUsernameDatabase.EditValueChanged += MandatoryData_EditValueChanged;
        txtUsernameDatabase.EditValueChanging += txtUsernameDatabase_EditValueChanging;
        //
        // lblUserName
        //
        lblUserName.Dock = DockStyle.Fill;
        lblUserName.Location = new System.Drawing.Point(13, 251);
        lblUserName.Name = "lblUserName";
        lblUserName.Size = new System.Drawing.Size(130, 20);
        lblUserName.TabIndex = 130;
        lblUserName.Text = "Username";
        //
        // lblDatabase1
        //
        lblDatabase1.AutoSizeMode = LabelAutoSizeMode.None;
        tableLayoutPanel1.SetColumnSpan(lblDatabase1, 3);
        lblDatabase1.Dock = DockStyle.Bottom;
        lblDatabase1.LineColor = System.Drawing.Color.FromArgb(160, 160, 160);
        lblDatabase1.LineVisible = true;
        lblDatabase1.Location = new System.Drawing.Point(13, 13);
        lblDatabase1.Name = "lblDatabase1";
        lblDatabase1.Size = new System.Drawing.Size(713, 19);
        lblDatabase1.TabIndex = 125;
        lblDatabase1.Text = "Database";
        //
        // lblAuthenticationType
        //
        lblAuthenticationType.Dock = DockStyle.Fill;
        lblAuthenticationType.Location = new System.Drawing.Point(13, 225);
        lblAuthenticationType.Name = "lblAuthenticationType";
        lblAuthenticationType.Size = new System.Drawing.Size(130, 20);
        lblAuthenticationType.TabIndex = 0;
        lblAuthenticationType.Text = "Authentication Type";
        //
        // lblCredentials
        //
        lblCredentials.AutoSizeMode = LabelAutoSizeMode.None;
        tableLayoutPanel1.SetColumnSpan(lblCredentials, 3);
        lblCredentials.Dock = DockStyle.Bottom;
        lblCredentials.LineColor = System.Drawing.Color.FromArgb(160, 160, 160);
        lblCredentials.LineVisible = true;
        lblCredentials.Location = new System.Drawing.Point(13, 199);
        lblCredentials.Name = "lblCredentials";
        lblCredentials.Size = new System.Drawing.Size(713, 20);
        lblCredentials.TabIndex = 111;
        lblCredentials.Text = "Credentials";
        //
        // cbxDatabaseCredentialOptions
        //
        cbxDatabaseCredentialOptions.Location = new System.Drawing.Point(149, 225);
        cbxDatabaseCredentialOptions.Name = "cbxDatabaseCredentialOptions";
        cbxDatabaseCredentialOptions.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
        cbxDatabaseCredentialOptions.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
        cbxDatabaseCredentialOptions.Size = new System.Drawing.Size(225, 20);
        cbxDatabaseCredentialOptions.TabIndex = 10;
        cbxDatabaseCredentialOptions.EditValueChanged += CbxDatabaseCredentialOptions_EditValueChanged;
        //
        // cbDatabaseEngine
        //
        cbDatabaseEngine.Location = new System.Drawing.Point(149, 38);
        cbDatabaseEngine.Name = "cbDatabaseEngine";
        cbDatabaseEngine.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
        cbDatabaseEngine.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
        cbDatabaseEngine.Size = new System.Drawing.Size(225, 20);
        cbDatabaseEngine.TabIndex = 0;
        cbDatabaseEngine.EditValueChanged += CbDatabaseEngine_EditValueChanged;
        //
        // numPort
        //
        numPort.Location = new System.Drawing.Point(149, 64);
        numPort.Name = "numPort";
        numPort.Properties.IsFloatValue = false;
        numPort.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
        numPort.Properties.Mask.EditMask = "f0";
        numPort.Properties.Mask.UseMaskAsDisplayFormat = true;
        numPort.Properties.MaxValue = new decimal(new int[] { 65535, 0, 0, 0 });
        numPort.Size = new System.Drawing.Size(225, 20);
        numPort.TabIndex = 2;
        numPort.Visible = false;
        //
        // lblDatabaseEngine
        //
        lblDatabaseEngine.Dock = DockStyle.Fill;
        lblDatabaseEngine.Location = new System.Drawing.Point(13, 38);
        lblDatabaseEngine.Name = "lblDatabaseEngine";
        lblDatabaseEngine.Size = new System.Drawing.Size(130, 20);
        lblDatabaseEngine.TabIndex = 131;
        lblDatabaseEngine.Text = "Database engine";
        //
        // lblPort
        //
        lblPort.Dock = DockStyle.Fill;
        lblPort.Location = new System.Drawing.Point(13, 64);
        lblPort.Name = "lblPort";
        lblPort.Size = new System.Drawing.Size(130, 20);
        lblPort.TabIndex = 132;
        lblPort.Text = "Port";
        lblPort.Visible = false;
        //
        // lblDatabaseFile
        //
        lblDatabaseFile.Dock = DockStyle.Fill;
        lblDatabaseFile.Location = new System.Drawing.Point(13, 64);
        lblDatabaseFile.Name = "lblDatabaseFile";
        lblDatabaseFile.Size = new System.Drawing.Size(130, 20);
        lblDatabaseFile.TabIndex = 133;
        lblDatabaseFile.Text = "File";
        lblDatabaseFile.Visible = false;
        //
        // txtDatabaseFile
        //
        txtDatabaseFile.Location = new System.Drawing.Point(149, 64);
        txtDatabaseFile.Name = "txtDatabaseFile";
        txtDatabaseFile.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton() });
        txtDatabaseFile.Size = new System.Drawing.Size(225, 20);
        txtDatabaseFile.TabIndex = 133;
        txtDatabaseFile.Visible = false;
        txtDatabaseFile.ButtonClick += TxtDatabaseFile_ButtonClick;
        txtDatabaseFile.EditValueChanged += MandatoryData_EditValueChanged;
        //
        // butTestConnection
        //
        butTestConnection.Appearance.Options.UseTextOptions = true;
        butTestConnection.Appearance.TextOptions.Trimming = Trimming.EllipsisCharacter;
        butTestConnection.Location = new System.Drawing.Point(397, 38);
        butTestConnection.Name = "butTestConnection";
        butTestConnection.Size = new System.Drawing.Size(182, 20);
        butTestConnection.TabIndex = 4;
        butTestConnection.Text = "Test Connection";
        butTestConnection.Click += SimpleButtonTestServer_Click;
        //
        // lblHost
        //
        lblHost.Dock = DockStyle.Fill;
        lblHost.Location = new System.Drawing.Point(13, 38);
        lblHost.Name = "lblHost";
        lblHost.Size = new System.Drawing.Size(130, 20);
        lblHost.TabIndex = 74;
        lblHost.Text = "Host";
        //
        // txtDatabase
        //
        txtDatabase.Location = new System.Drawing.Point(149, 64);
        txtDatabase.Name = "txtDatabase";
        txtDatabase.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton() });
        txtDatabase.Size = new System.Drawing.Size(225, 20);
        txtDatabase.TabIndex = 3;
        txtDatabase.ButtonClick += TxtDatabase_ButtonClick;
        txtDatabase.EditValueChanged += MandatoryData_EditValueChanged;
        //
        // txtHost
        //
        txtHost.Location = new System.Drawing.Point(149, 38);
        txtHost.Name = "txtHost";
        txtHost.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton() });
        txtHost.Size = new System.Drawing.Size(225, 20);
        txtHost.TabIndex = 1;
        txtHost.ButtonClick += TxtHost_ButtonClick;
        txtHost.EditValueChanged += MandatoryData_EditValueChanged;
        //
        // butAdvancedSettings
        //
        butAdvancedSettings.Location = new System.Drawing.Point(149, 89);
        butAdvancedSettings.Name = "butAdvancedSettings";
        butAdvancedSettings.Size = new System.Drawing.Size(225, 19);
        butAdvancedSettings.TabIndex = 5;
        butAdvancedSettings.Text = "Advanced Settings";
        butAdvancedSettings.Click += SimpleButtonAdvancedSettings_Click;
        //
        // lblDatabase
        //
        lblDatabase.Appearance.Options.UseFont = true;
        lblDatabase.Dock = DockStyle.Fill;
        lblDatabase.Location = new System.Drawing.Point(13, 64);
        lblDatabase.Name = "lblDatabase";
        lblDatabase.Size = new System.Drawing.Size(130, 19);
        lblDatabase.TabIndex = 73;
        lblDatabase.Text = "Database";
        //
        // butCreateDatabase
        //
        butCreateDatabase.Appearance.Options.UseTextOptions = true;
        butCreateDatabase.Appearance.TextOptions.Trimming = Trimming.EllipsisCharacter;
        butCreateDatabase.Location = new System.Drawing.Point(397, 89);
        butCreateDatabase.Name = "butCreateDatabase";
        butCreateDatabase.Size = new System.Drawing.Size(182, 19);
        butCreateDatabase.TabIndex = 6;
        butCreateDatabase.Text = "Create Database";
        butCreateDatabase.Visible = false;
        butCreateDatabase.Click += ButCreateDatabase_Click;
        //
        // butUpdateDatabase
        //
        butUpdateDatabase.Appearance.Options.UseTextOptions = true;
        butUpdateDatabase.Appearance.TextOptions.Trimming = Trimming.EllipsisCharacter;
        butUpdateDatabase.Location = new System.Drawing.Point(397, 114);
        butUpdateDatabase.Name = "butUpdateDatabase";
        butUpdateDatabase.Size = new System.Drawing.Size(182, 19);
        butUpdateDatabase.TabIndex = 7;
        butUpdateDatabase.Text = "Update Database";
        butUpdateDatabase.Click += ButUpdateDatabase_Click;
        //
        // butSaveDatabaseSchema
        //
        butSaveDatabaseSchema.Appearance.Options.UseTextOptions = true;
        butSaveDatabaseSchema.Appearance.TextOptions.Trimming = Trimming.EllipsisCharacter;
        butSaveDatabaseSchema.Location = new System.Drawing.Point(397, 139);
        butSaveDatabaseSchema.Name = "butSaveDatabaseSchema";
        butSaveDatabaseSchema.Size = new System.Drawing.Size(182, 19);
        butSaveDatabaseSchema.TabIndex = 8;
        butSaveDatabaseSchema.Text = "Save Schema";
        butSaveDatabaseSchema.Visible = false;
        butSaveDatabaseSchema.Click += ButSaveDatabaseSchema_Click;
        //
        // butViewDatabaseVersion
        //
        butViewDatabaseVersion.Appearance.Options.UseTextOptions = true;
        butViewDatabaseVersion.Appearance.TextOptions.Trimming = Trimming.EllipsisCharacter;
        butViewDatabaseVersion.Location = new System.Drawing.Point(397, 164);
        butViewDatabaseVersion.Name = "butViewDatabaseVersion";
        butViewDatabaseVersion.Size = new System.Drawing.Size(182, 19);
        butViewDatabaseVersion.TabIndex = 9;
        butViewDatabaseVersion.Text = "View Database Version";
        butViewDatabaseVersion.Click += ButViewDatabaseVersion_Click;
        //
        // pnlInformationNewDatabase
        //
        pnlInformationNewDatabase.BorderStyle = BorderStyles.NoBorder;
        tableLayoutPanel1.SetColumnSpan(pnlInformationNewDatabase, 2);
        pnlInformationNewDatabase.Controls.Add(imgInformation);
        pnlInformationNewDatabase.Controls.Add(lblInfoCreateDatabase);
        pnlInformationNewDatabase.Dock = DockStyle.Fill;
        pnlInformationNewDatabase.Location = new System.Drawing.Point(13, 139);
        pnlInformationNewDatabase.Name = "pnlInformationNewDatabase";
        tableLayoutPanel1.SetRowSpan(pnlInformationNewDatabase, 2);
        pnlInformationNewDatabase.Size = new System.Drawing.Size(378, 44);
        pnlInformationNewDatabase.TabIndex = 0;
        //
        // imgInformation
        //
        imgInformation.Location = new System.Drawing.Point(0, 0);
        imgInformation.Name = "imgInformation";
        imgInformation.Size = new System.Drawing.Size(36, 40);
        imgInformation.TabIndex = 0;
        imgInformation.TabStop = false;
        //
        // lblInfoCreateDatabase
        //
        lblInfoCreateDatabase.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        lblInfoCreateDatabase.Appearance.Options.UseTextOptions = true;
        lblInfoCreateDatabase.Appearance.TextOptions.WordWrap = WordWrap.Wrap;
        lblInfoCreateDatabase.AutoSizeMode = LabelAutoSizeMode.Vertical;
        lblInfoCreateDatabase.Location = new System.Drawing.Point(42, 3);
        lblInfoCreateDatabase.Name = "lblInfoCreateDatabase";
        lblInfoCreateDatabase.Size = new System.Drawing.Size(333, 26);
        lblInfoCreateDatabase.TabIndex = 0;
        lblInfoCreateDatabase.Text = "On SQL server, the database will be created automatically if it doesn't exist.";
        //
        // sfdSaveSchema
        //
        sfdSaveSchema.DefaultExt = "xml";
        sfdSaveSchema.FileName = "database";
        sfdSaveSchema.Filter = "XML | *.xml | All Files | *.*";
        //
        // sfdDatabaseFile
        //
        sfdDatabaseFile.OverwritePrompt = false;
        //
        // UCDatabaseInformation
        //
        AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        AutoScaleMode = AutoScaleMode.Font;
        Controls.Add(DatabaseGroup);
        Margin = new Padding(4);
        Name = "UCDatabaseInformation";
        Size = new System.Drawing.Size(586, 361);
        ((ISupportInitialize) DatabaseGroup).EndInit();
        DatabaseGroup.ResumeLayout(false);
        tableLayoutPanel1.ResumeLayout(false);
        tableLayoutPanel1.PerformLayout();
        ((ISupportInitialize) txtPasswordDatabase.Properties).EndInit();
        ((ISupportInitialize) txtUsernameDatabase.Properties).EndInit();
        ((ISupportInitialize) cbxDatabaseCredentialOptions.Properties).EndInit();
        ((ISupportInitialize) txtDatabase.Properties).EndInit();
        ((ISupportInitialize) txtHost.Properties).EndInit();
        ((ISupportInitialize) cbDatabaseEngine.Properties).EndInit();
        ((ISupportInitialize) numPort.Properties).EndInit();
        ((ISupportInitialize) txtDatabaseFile.Properties).EndInit();
        ((ISupportInitialize) pnlInformationNewDatabase).EndInit();
        pnlInformationNewDatabase.ResumeLayout(false);
        ((ISupportInitialize) imgInformation).EndInit();
        ResumeLayout(false);
    }
}
