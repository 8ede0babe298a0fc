/*
 * Wizard page that collects the settings for a new database and checks them, covering server
 * engines and a file-based SQLite target. The engine and authentication combos drive
 * UpdateControlsState, which shows, hides and enables fields so that only the inputs relevant to
 * the current choice are visible. Every field edit reaches the handlers below and raises both the
 * base notification and the DataChanged event. GetConnectionStringParameters turns the control
 * values into one parameter object for testing the connection or querying the server.
 * IsDatabaseInformationValid also picks a free database name by listing the server's databases.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using SOLROTIA.Console.Common.Business;
using SOLROTIA.Console.Common.Business.Database;
using SOLROTIA.Console.Common.Business.Helper.Log;
using SOLROTIA.Console.Common.Business.Manager;
using SOLROTIA.Console.UI.Business.Models;
using SOLROTIA.Console.UI.Helper;
using SOLROTIA.Console.UI.Actions;
using Daldevel.Images;
using SOLROTIA.Console.Common.Business.Argument;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Managers;
using AppearanceObject = DevExpress.Utils.AppearanceObject;
using SOLROTIA.Console.UI.Business.Managers;

namespace SOLROTIA.Console.UI.UserControls;

/// <summary>
/// User control for basic database configuration in the installation wizard.
/// </summary>
public partial class UCBasicDatabase : UCBaseWizardPage<BasicInstallArguments>
{
    #region Fields
    /// <summary>
    /// Shared helper for server-side calls: instance selection, target validation and database info
    /// lookups. It is built once in the constructor with this page as its owner.
    /// </summary>
    private readonly DatabaseAction databaseAction;
    #endregion

    #region Constructor & Destructor
    /// <summary>
    /// Initializes a new instance of the <see cref="UCBasicDatabase"/> class.
    /// </summary>
    public UCBasicDatabase() : base("basicInstall", "Basic Installation", ImageResources.GetSvgLargeImage("SOLROTIA", ImagePaletteType.Visual, ImageEffect.None))
    {
        // Must run first, because every later line in the constructor reads or fills designer
        // controls.
        InitializeComponent();
        databaseAction = new DatabaseAction(null, SplashScreenManager, this);

        // Preselects SQL authentication and the Microsoft engine, so a fresh page starts as a
        // server setup with credentials required.
        ComboHelper.FillEnumCombo<DatabaseAuthenticationType>(cbxDatabaseCredentialOptions, DatabaseAuthenticationType.SQL);
        ComboHelper.FillEnumCombo<DatabaseEngine>(cbDatabaseEngine, DatabaseEngine.Microsoft);

        // Replaces the designer's label text with the shared resource strings.
        lblDatabaseEngine.Text = Daldevel.RemoteDesktopManager.Properties.UIResources.lblDatabaseEngine;
        lblPort.Text = Daldevel.RemoteDesktopManager.Properties.UIResources.lblPort;
        SqliteFileHelper.InitializeSaveDialog(sfdDatabaseFile);

        // Aligns visibility with the preselected engine instead of the designer defaults, which
        // only hide the port and file rows.
        UpdateControlsState();
    }
    #endregion

    #region Public Events
    /// <summary>
    /// Occurs when data changes in the database controls.
    /// </summary>
    public event EventHandler? DataChanged;
    #endregion

    #region Public Properties
    /// <summary>
    /// Gets or sets the database file path.
    /// </summary>
    public string DatabaseFile
    {
        get => txtDatabaseFile.Text;
        set => txtDatabaseFile.Text = value;
    }

    /// <summary>
    /// Gets or sets the database server host name.
    /// </summary>
    public string DatabaseHost
    {
        get => txtHost.Text;
        set => txtHost.Text = value;
    }

    /// <summary>
    /// Gets or sets the database name.
    /// </summary>
    public string DatabaseName { get; set; }

    /// <summary>
    /// Gets or sets the database password.
    /// </summary>
    public string DatabasePassword
    {
        get => txtPasswordDatabase.Text;
        set => txtPasswordDatabase.Text = value;
    }

    /// <summary>
    /// Gets or sets the database username.
    /// </summary>
    public string DatabaseUserName
    {
        get => txtUsernameDatabase.Text;
        set => txtUsernameDatabase.Text = value;
    }

    /// <summary>
    /// Gets or sets the database engine.
    /// </summary>
    public DatabaseEngine Engine
    {
        // Engine reads straight from the combo. The setter refreshes the layout explicitly rather
        // than relying on the change handler.
        get => SelectedEngine;
        set
        {
            ComboHelper.SetValue(cbDatabaseEngine, value);
            UpdateControlsState();
        }
    }

    /// <summary>
    /// Gets or sets a value indicating whether integrated security is used.
    /// </summary>
    public bool IntegratedSecurity
    {
        // True only when the combo holds Integrated. The setter maps false to SQL.
        get => ComboHelper.GetValue<DatabaseAuthenticationType>(cbxDatabaseCredentialOptions) == DatabaseAuthenticationType.Integrated;
        set
        {
            ComboHelper.SetValue(cbxDatabaseCredentialOptions, value ? DatabaseAuthenticationType.Integrated : DatabaseAuthenticationType.SQL);
            UpdateControlsState();
        }
    }

    /// <summary>
    /// Gets or sets a value indicating whether PostgreSQL is selected.
    /// </summary>
    public bool IsPostgreSql
    {
        // Setting this to false selects Microsoft, not SQLite.
        get => SelectedEngine == DatabaseEngine.PostgreSql;
        set
        {
            ComboHelper.SetValue(cbDatabaseEngine, value ? DatabaseEngine.PostgreSql : DatabaseEngine.Microsoft);
            UpdateControlsState();
        }
    }

    /// <summary>
    /// Gets or sets the database port.
    /// </summary>
    public int Port
    {
        // The spin editor is masked to whole numbers with a maximum of 65535, so the
        // decimal-to-int cast keeps the value.
        get => (int)numPort.Value;
        set => numPort.Value = value;
    }

    /// <summary>
    /// Read from the combo on every access; no engine value is cached.
    /// </summary>
    private DatabaseEngine SelectedEngine => ComboHelper.GetValue<DatabaseEngine>(cbDatabaseEngine);
    #endregion

    #region Public Methods
    /// <summary>
    /// Validates if the database information is valid.
    /// </summary>
    public bool IsDatabaseInformationValid(Action<string?> setDatabaseName)
    {
        // For SQLite, the caller receives a null name and the check passes only when the path
        // normalizes and no file exists there yet, so an existing file is rejected.
        if (SelectedEngine == DatabaseEngine.Sqlite)
        {
            setDatabaseName(null);
            return SqliteClient.TryNormalizeFilePath(DatabaseFile, out var normalizedPath) && !File.Exists(normalizedPath);
        }

        // This queries the server for existing names. The chosen name is handed to the caller
        // before the checks, so it arrives even when the method returns false.
        var databaseName = GetDatabaseName();
        setDatabaseName(databaseName);

        if (string.IsNullOrEmpty(databaseName))
            return false;

        // Passing the name explicitly keeps GetConnectionStringParameters from listing the
        // server's databases a second time.
        var databaseInfo = databaseAction.GetDatabaseInfo(GetConnectionStringParameters(databaseName));
        if (!databaseInfo.CredentialsAreValid)
            return false;

        return !databaseInfo.DatabaseExists;
    }

    /// <summary>
    /// Validates the database information.
    /// </summary>
    public bool ValidateDatabaseInformation()
    {
        // Public entry to the protected check, for callers outside the wizard page hierarchy.
        return ValidateData();
    }
    #endregion

    #region Protected Methods
    /// <summary>
    /// Validates the data entered in the controls.
    /// </summary>
    protected override bool ValidateData()
    {
        // For SQLite only a non-empty, normalizable path is required; unlike
        // IsDatabaseInformationValid, file existence is not checked here.
        if (SelectedEngine == DatabaseEngine.Sqlite)
            return CheckMandatoryTextValues(txtDatabaseFile) && SqliteClient.TryNormalizeFilePath(DatabaseFile, out _);

        // The host is always mandatory for server engines. Username and password are added only
        // for SQL authentication, which UpdateControlsState forces for PostgreSQL.
        var textEdits = new List<TextEdit>
        {
            txtHost
        };

        if (ComboHelper.GetValue<DatabaseAuthenticationType>(cbxDatabaseCredentialOptions) == DatabaseAuthenticationType.SQL)
            textEdits.AddRange(new List<TextEdit> { txtPasswordDatabase, txtUsernameDatabase });

        return CheckMandatoryTextValues(textEdits.ToArray());
    }
    #endregion

    #region Private Methods
    private void butTestServer_Click(object sender, EventArgs e)
    {
        TestServerConnection();
    }

    private void CbDatabaseEngine_EditValueChanged(object? sender, EventArgs e)
    {
        // Each engine change overwrites any typed port with that engine's default. Setting the
        // value can also fire ControlEdit_EditValueChanged through numPort, so listeners may be
        // notified twice.
        numPort.Value = SelectedEngine.GetDefaultPort();
        UpdateControlsState();
        CallDataChanged();
        OnDataChanged(sender, e);
    }

    private void ControlEdit_EditValueChanged(object? sender, EventArgs e)
    {
        UpdateControlsState();
        CallDataChanged();
        OnDataChanged(sender, e);
    }

    /// <summary>
    /// With no name given, the fallback calls GetDatabaseName, which queries the server. That query
    /// passes a fixed non-empty name, which stops GetDatabaseName from being called again in a
    /// loop.
    /// </summary>
    private ConnectionStringParameters GetConnectionStringParameters(string? databaseName = null)
    {
        return new ConnectionStringParameters
        {
            Host = txtHost.Text,
            FilePath = DatabaseFile,
            Engine = SelectedEngine,
            Port = (int)numPort.Value,
            IntegratedSecurity = IntegratedSecurity,
            UserId = txtUsernameDatabase.Text,
            Password = txtPasswordDatabase.Text,
            Database = string.IsNullOrEmpty(databaseName) ? GetDatabaseName() : databaseName
        };
    }

    private string GetDatabaseName()
    {
        // A new manager and logger are created on every call; nothing is kept between calls.
        var databaseManager = new DatabaseManager(LogManager.GetLogger("UI - Basic Install"));
        // The list is read with "brarovan" as the database in the parameters; a failure here surfaces
        // before any suffix is tried.
        var listOfDatabase = databaseManager.GetDatabases(GetConnectionStringParameters("brarovan")).Select(database => database.Name).ToList();

        // Suffixes start at 1 and grow until a free name is found, e.g. with "brarovan" and "brarovan1"
        // taken the result is "brarovan2". An empty list returns "brarovan" unchanged.
        var index = 1;
        var databaseName = "brarovan";
        // The comparison is an exact, case-sensitive match against the listed names.
        while (listOfDatabase.Contains(databaseName))
        {
            databaseName = $"brarovan{index}";
            index++;
        }
        return databaseName;
    }

    private void OnDataChanged(object? sender, EventArgs e)
    {
        // With no subscribers, nothing happens.
        DataChanged?.Invoke(sender, e);
    }
    private void TestServerConnection()
    {
        // No name is passed, so the test parameters carry the free name found by listing the
        // server's databases.
        var connectionStringParameters = GetConnectionStringParameters();

        // When the target is rejected, no dialog is shown.
        if (!databaseAction.ValidateDatabaseTarget(connectionStringParameters))
            return;

        // The form is disposed after the modal dialog closes.
        using var frm = new Form.DatabaseInformation.FrmTestDatabase(connectionStringParameters);
        frm.ShowDialog();
    }

    private void TxtDatabaseFile_ButtonClick(object sender, ButtonPressedEventArgs e)
    {
        // The field changes only when a file was actually chosen; assigning it fires the edit
        // handler like a typed change.
        if (SqliteFileHelper.TrySelectFile(sfdDatabaseFile, ParentForm, DatabaseFile, out var normalizedPath))
            DatabaseFile = normalizedPath;
    }

    private void TxtHost_ButtonClick(object sender, ButtonPressedEventArgs e)
    {
        var serverInstance = databaseAction.SelectServerInstance();
        // An empty or whitespace result leaves the host untouched and raises no notification.
        if (string.IsNullOrWhiteSpace(serverInstance))
            return;

        // Setting the text also fires ControlEdit_EditValueChanged, so listeners hear of this
        // change more than once.
        txtHost.Text = serverInstance;
        OnDataChanged(sender, e);
        CallDataChanged();
    }

    /// <summary>
    /// Example: PostgreSQL shows host, port and credentials but hides the authentication choice.
    /// SQLite shows only the engine and file rows. Microsoft shows host, authentication and
    /// credentials without a port. Hidden controls sit in auto-sized rows, so those rows collapse.
    /// </summary>
    private void UpdateControlsState()
    {
        var isPostgreSql = SelectedEngine == DatabaseEngine.PostgreSql;
        var isSqlite = SelectedEngine == DatabaseEngine.Sqlite;

        numPort.Visible = isPostgreSql;
        lblPort.Visible = isPostgreSql;
        txtDatabaseFile.Visible = isSqlite;
        lblDatabaseFile.Visible = isSqlite;

        txtHost.Visible = !isSqlite;
        lblHost.Visible = !isSqlite;
        cbxDatabaseCredentialOptions.Visible = !isPostgreSql && !isSqlite;
        lblAuthenticationType.Visible = !isPostgreSql && !isSqlite;
        txtUsernameDatabase.Visible = !isSqlite;
        lblUserName.Visible = !isSqlite;
        txtPasswordDatabase.Visible = !isSqlite;
        lblPassword.Visible = !isSqlite;
        butTestConnection.Visible = !isSqlite;

        // The authentication combo is hidden for PostgreSQL, so SQL is forced. If the value
        // changes, the edit handler re-enters this method once, and that pass finds SQL already
        // set.
        if (isPostgreSql)
            ComboHelper.SetValue(cbxDatabaseCredentialOptions, DatabaseAuthenticationType.SQL);

        // This runs after forcing SQL, so PostgreSQL credentials always end up enabled.
        txtPasswordDatabase.Enabled = !isSqlite && !IntegratedSecurity;
        txtUsernameDatabase.Enabled = !isSqlite && !IntegratedSecurity;
    }
    #endregion

    #region Code generated by DevTool.
    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// Grid layout: row 0 engine, row 1 file, row 2 host, row 3 port, row 4 authentication, rows 5
    /// and 6 credentials, row 7 the test button. Column 0 holds the labels.
    /// </summary>
    private void InitializeComponent()
    {
        this.components = new System.ComponentModel.Container();
        this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
        this.cbxDatabaseCredentialOptions = new DevExpress.XtraEditors.ComboBoxEdit();
        this.txtHost = new DevExpress.XtraEditors.ButtonEdit();
        this.cbDatabaseEngine = new DevExpress.XtraEditors.ComboBoxEdit();
        this.numPort = new DevExpress.XtraEditors.SpinEdit();
        this.lblDatabaseEngine = new DevExpress.XtraEditors.LabelControl();
        this.lblPort = new DevExpress.XtraEditors.LabelControl();
        this.txtUsernameDatabase = new DevExpress.XtraEditors.TextEdit();
        this.txtPasswordDatabase = new DevExpress.XtraEditors.TextEdit();
        this.txtDatabaseFile = new DevExpress.XtraEditors.ButtonEdit();
        this.sfdDatabaseFile = new DevExpress.XtraEditors.XtraSaveFileDialog(this.components);
        this.lblHost = new DevExpress.XtraEditors.LabelControl();
        this.lblDatabaseFile = new DevExpress.XtraEditors.LabelControl();
        this.lblAuthenticationType = new DevExpress.XtraEditors.LabelControl();
        this.lblUserName = new DevExpress.XtraEditors.LabelControl();
        this.lblPassword = new DevExpress.XtraEditors.LabelControl();
        this.butTestConnection = new DevExpress.XtraEditors.SimpleButton();
        this.tableLayoutPanel1.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.cbxDatabaseCredentialOptions.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.txtHost.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.cbDatabaseEngine.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.numPort.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.txtUsernameDatabase.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.txtPasswordDatabase.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.txtDatabaseFile.Properties)).BeginInit();
        this.SuspendLayout();
        // 
        // tableLayoutPanel1
        // 
        this.tableLayoutPanel1.ColumnCount = 3;
        this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 125F));
        this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
        this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
        this.tableLayoutPanel1.Controls.Add(this.lblDatabaseEngine, 0, 0);
        this.tableLayoutPanel1.Controls.Add(this.cbDatabaseEngine, 1, 0);
        this.tableLayoutPanel1.Controls.Add(this.lblDatabaseFile, 0, 1);
        this.tableLayoutPanel1.Controls.Add(this.txtDatabaseFile, 1, 1);
        this.tableLayoutPanel1.Controls.Add(this.lblHost, 0, 2);
        this.tableLayoutPanel1.Controls.Add(this.txtHost, 1, 2);
        this.tableLayoutPanel1.Controls.Add(this.lblPort, 0, 3);
        this.tableLayoutPanel1.Controls.Add(this.numPort, 1, 3);
        this.tableLayoutPanel1.Controls.Add(this.cbxDatabaseCredentialOptions, 1, 4);
        this.tableLayoutPanel1.Controls.Add(this.txtUsernameDatabase, 1, 5);
        this.tableLayoutPanel1.Controls.Add(this.txtPasswordDatabase, 1, 6);
        this.tableLayoutPanel1.Controls.Add(this.lblAuthenticationType, 0, 4);
        this.tableLayoutPanel1.Controls.Add(this.lblUserName, 0, 5);
        this.tableLayoutPanel1.Controls.Add(this.lblPassword, 0, 6);
        this.tableLayoutPanel1.Controls.Add(this.butTestConnection, 1, 7);
        this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
        this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
        this.tableLayoutPanel1.Name = "tableLayoutPanel1";
        this.tableLayoutPanel1.RowCount = 8;
        this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
        this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
        this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
        this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
        this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
        this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
        this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
        this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
        this.tableLayoutPanel1.Size = new System.Drawing.Size(391, 180);
        this.tableLayoutPanel1.TabIndex = 0;
        // 
        // cbxDatabaseCredentialOptions
        // 
        this.cbxDatabaseCredentialOptions.Location = new System.Drawing.Point(128, 29);
        this.cbxDatabaseCredentialOptions.Name = "cbxDatabaseCredentialOptions";
        this.cbxDatabaseCredentialOptions.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
        this.cbxDatabaseCredentialOptions.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
        this.cbxDatabaseCredentialOptions.Size = new System.Drawing.Size(250, 20);
        this.cbxDatabaseCredentialOptions.TabIndex = 132;
        this.cbxDatabaseCredentialOptions.EditValueChanged += new System.EventHandler(this.ControlEdit_EditValueChanged);
        // 
        // cbDatabaseEngine
        // 
        this.cbDatabaseEngine.Location = new System.Drawing.Point(128, 3);
        this.cbDatabaseEngine.Name = "cbDatabaseEngine";
        this.cbDatabaseEngine.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
        this.cbDatabaseEngine.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
        this.cbDatabaseEngine.Size = new System.Drawing.Size(250, 20);
        this.cbDatabaseEngine.TabIndex = 138;
        this.cbDatabaseEngine.EditValueChanged += new System.EventHandler(this.CbDatabaseEngine_EditValueChanged);
        // 
        // numPort
        // 
        this.numPort.Anchor = System.Windows.Forms.AnchorStyles.Left;
        this.numPort.Location = new System.Drawing.Point(128, 29);
        this.numPort.Name = "numPort";
        this.numPort.Properties.IsFloatValue = false;
        this.numPort.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
        this.numPort.Properties.Mask.EditMask = "f0";
        this.numPort.Properties.Mask.UseMaskAsDisplayFormat = true;
        this.numPort.Properties.MaxValue = new decimal(new int[] {
            65535,
            0,
            0,
            0});
        this.numPort.Size = new System.Drawing.Size(250, 20);
        this.numPort.TabIndex = 139;
        this.numPort.Visible = false;
        this.numPort.EditValueChanged += new System.EventHandler(this.ControlEdit_EditValueChanged);
        // 
        // lblDatabaseEngine
        // 
        this.lblDatabaseEngine.Appearance.Options.UseTextOptions = true;
        this.lblDatabaseEngine.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
        this.lblDatabaseEngine.Dock = System.Windows.Forms.DockStyle.Fill;
        this.lblDatabaseEngine.Location = new System.Drawing.Point(3, 3);
        this.lblDatabaseEngine.Name = "lblDatabaseEngine";
        this.lblDatabaseEngine.Size = new System.Drawing.Size(119, 20);
        this.lblDatabaseEngine.TabIndex = 140;
        this.lblDatabaseEngine.Text = "Database engine";
        // 
        // lblPort
        // 
        this.lblPort.Appearance.Options.UseTextOptions = true;
        this.lblPort.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
        this.lblPort.Dock = System.Windows.Forms.DockStyle.Fill;
        this.lblPort.Location = new System.Drawing.Point(3, 29);
        this.lblPort.Name = "lblPort";
        this.lblPort.Size = new System.Drawing.Size(119, 20);
        this.lblPort.TabIndex = 141;
        this.lblPort.Text = "Port";
        this.lblPort.Visible = false;
        // 
        // txtHost
        // 
        this.txtHost.Anchor = System.Windows.Forms.AnchorStyles.Left;
        this.txtHost.Location = new System.Drawing.Point(128, 3);
        this.txtHost.Name = "txtHost";
        this.txtHost.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
        this.txtHost.Size = new System.Drawing.Size(250, 20);
        this.txtHost.TabIndex = 127;
        this.txtHost.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.TxtHost_ButtonClick);
        this.txtHost.EditValueChanged += new System.EventHandler(this.ControlEdit_EditValueChanged);
        // 
        // txtUsernameDatabase
        // 
        this.txtUsernameDatabase.Anchor = System.Windows.Forms.AnchorStyles.Left;
        this.txtUsernameDatabase.Location = new System.Drawing.Point(128, 55);
        this.txtUsernameDatabase.Name = "txtUsernameDatabase";
        this.txtUsernameDatabase.Size = new System.Drawing.Size(250, 20);
        this.txtUsernameDatabase.TabIndex = 133;
        this.txtUsernameDatabase.EditValueChanged += new System.EventHandler(this.ControlEdit_EditValueChanged);
        // 
        // txtPasswordDatabase
        // 
        this.txtPasswordDatabase.Anchor = System.Windows.Forms.AnchorStyles.Left;
        this.txtPasswordDatabase.Location = new System.Drawing.Point(128, 81);
        this.txtPasswordDatabase.Name = "txtPasswordDatabase";
        this.txtPasswordDatabase.Properties.PasswordChar = '●';
        this.txtPasswordDatabase.Size = new System.Drawing.Size(250, 20);
        this.txtPasswordDatabase.TabIndex = 134;
        this.txtPasswordDatabase.EditValueChanged += new System.EventHandler(this.ControlEdit_EditValueChanged);
        // 
        // txtDatabaseFile
        // 
        this.txtDatabaseFile.Anchor = System.Windows.Forms.AnchorStyles.Left;
        this.txtDatabaseFile.Location = new System.Drawing.Point(128, 29);
        this.txtDatabaseFile.Name = "txtDatabaseFile";
        this.txtDatabaseFile.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
        this.txtDatabaseFile.Size = new System.Drawing.Size(250, 20);
        this.txtDatabaseFile.TabIndex = 142;
        this.txtDatabaseFile.Visible = false;
        this.txtDatabaseFile.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.TxtDatabaseFile_ButtonClick);
        this.txtDatabaseFile.EditValueChanged += new System.EventHandler(this.ControlEdit_EditValueChanged);
        // 
        // lblHost
        // 
        this.lblHost.Appearance.Options.UseTextOptions = true;
        this.lblHost.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
        this.lblHost.Dock = System.Windows.Forms.DockStyle.Fill;
        this.lblHost.Location = new System.Drawing.Point(3, 3);
        this.lblHost.Name = "lblHost";
        this.lblHost.Size = new System.Drawing.Size(119, 20);
        this.lblHost.TabIndex = 129;
        this.lblHost.Text = "Host";
        // 
        // lblDatabaseFile
        // 
        this.lblDatabaseFile.Appearance.Options.UseTextOptions = true;
        this.lblDatabaseFile.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
        this.lblDatabaseFile.Dock = System.Windows.Forms.DockStyle.Fill;
        this.lblDatabaseFile.Location = new System.Drawing.Point(3, 29);
        this.lblDatabaseFile.Name = "lblDatabaseFile";
        this.lblDatabaseFile.Size = new System.Drawing.Size(119, 20);
        this.lblDatabaseFile.TabIndex = 143;
        this.lblDatabaseFile.Text = "File";
        this.lblDatabaseFile.Visible = false;
        // 
        // lblAuthenticationType
        // 
        this.lblAuthenticationType.Appearance.Options.UseTextOptions = true;
        this.lblAuthenticationType.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
        this.lblAuthenticationType.Dock = System.Windows.Forms.DockStyle.Fill;
        this.lblAuthenticationType.Location = new System.Drawing.Point(3, 29);
        this.lblAuthenticationType.Name = "lblAuthenticationType";
        this.lblAuthenticationType.Size = new System.Drawing.Size(119, 20);
        this.lblAuthenticationType.TabIndex = 131;
        this.lblAuthenticationType.Text = "Authentication Type";
        // 
        // lblUserName
        // 
        this.lblUserName.Appearance.Options.UseTextOptions = true;
        this.lblUserName.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
        this.lblUserName.Dock = System.Windows.Forms.DockStyle.Fill;
        this.lblUserName.Location = new System.Drawing.Point(3, 55);
        this.lblUserName.Name = "lblUserName";
        this.lblUserName.Size = new System.Drawing.Size(119, 20);
        this.lblUserName.TabIndex = 136;
        this.lblUserName.Text = "Username";
        // 
        // lblPassword
        // 
        this.lblPassword.Appearance.Options.UseTextOptions = true;
        this.lblPassword.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
        this.lblPassword.Dock = System.Windows.Forms.DockStyle.Fill;
        this.lblPassword.Location = new System.Drawing.Point(3, 81);
        this.lblPassword.Name = "lblPassword";
        this.lblPassword.Size = new System.Drawing.Size(119, 20);
        this.lblPassword.TabIndex = 135;
        this.lblPassword.Text = "Password";
        // 
        // butTestConnection
        // 
        this.butTestConnection.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
        this.butTestConnection.Location = new System.Drawing.Point(283, 107);
        this.butTestConnection.Name = "butTestConnection";
        this.butTestConnection.Size = new System.Drawing.Size(95, 23);
        this.butTestConnection.TabIndex = 137;
        this.butTestConnection.Text = "Test Connection";
        this.butTestConnection.Click += new System.EventHandler(this.butTestServer_Click);
        // 
        // UCBasicDatabase
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.Controls.Add(this.tableLayoutPanel1);
        this.Name = "UCBasicDatabase";
        this.Size = new System.Drawing.Size(391, 180);
        this.tableLayoutPanel1.ResumeLayout(false);
        this.tableLayoutPanel1.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)(this.cbxDatabaseCredentialOptions.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.txtHost.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.cbDatabaseEngine.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.numPort.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.txtUsernameDatabase.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.txtPasswordDatabase.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.txtDatabaseFile.Properties)).EndInit();
        this.ResumeLayout(false);

    }

    private System.ComponentModel.IContainer components;

    private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
    private DevExpress.XtraEditors.LabelControl? lblHost;
    private DevExpress.XtraEditors.ButtonEdit? txtHost;
    private DevExpress.XtraEditors.LabelControl? lblAuthenticationType;
    private DevExpress.XtraEditors.ComboBoxEdit? cbxDatabaseCredentialOptions;
    private DevExpress.XtraEditors.ComboBoxEdit? cbDatabaseEngine;
    private DevExpress.XtraEditors.SpinEdit? numPort;
    private DevExpress.XtraEditors.LabelControl? lblDatabaseEngine;
    private DevExpress.XtraEditors.LabelControl? lblPort;
    private DevExpress.XtraEditors.TextEdit? txtUsernameDatabase;
    private DevExpress.XtraEditors.TextEdit? txtPasswordDatabase;
    private DevExpress.XtraEditors.ButtonEdit? txtDatabaseFile;
    /// <summary>
    /// Configured by SqliteFileHelper in the constructor and reused by every browse click on the
    /// file field.
    /// </summary>
    private DevExpress.XtraEditors.XtraSaveFileDialog? sfdDatabaseFile;
    private DevExpress.XtraEditors.LabelControl? lblUserName;
    private DevExpress.XtraEditors.LabelControl? lblPassword;
    private DevExpress.XtraEditors.LabelControl? lblDatabaseFile;
    private DevExpress.XtraEditors.SimpleButton? butTestConnection;
    #endregion
}
