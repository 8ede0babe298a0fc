/*
 * Lets the user get a recovery kit zip, either by downloading a Key Vault secret to a chosen
 * folder or by picking a zip already on disk, and then turns that kit into install settings. The
 * location combo drives the form: SetControlState shows only the inputs for the chosen location
 * and enables OK only while ValidateData passes, and each edit box routes its changes there. For
 * Azure, a Download menu action wired to the base ButOk_Click is shown; GetConsoleCommand supplies
 * the download command, and building its arguments is what stores zipPath. OK then runs
 * OpenResponseFile, which unzips zipPath, parses server_install.json and exposes the result
 * through CommandType, Parameters and StartNewInstall.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using Daldevel.RemoteDesktopManager.Properties;
using SOLROTIA.Console.Common.Business;
using SOLROTIA.Console.Common.Business.Action;
using SOLROTIA.Console.Common.Business.Argument;
using SOLROTIA.Console.Common.Business.Helper;
using SOLROTIA.Console.UI.Business.Models;
using SOLROTIA.Console.UI.Controls;
using SOLROTIA.Console.UI.Form.Base;
using SOLROTIA.Console.UI.Helper;
using SOLROTIA.Console.UI.Models;

namespace SOLROTIA.Console.UI.Form.RecoveryKit;

public class FrmDownloadRecoveryKit : FrmBaseCommandDialog
{
    private IContainer components;
    private TableLayoutPanel tableLayoutPanel1;
    private LineLabelControl gbRecoveryKit;
    private ComboBoxEdit cbDownloadLocation;
    private LabelControl lblLocation;
    private TableLayoutPanel azureSavingContainer;
    private TextEdit txtClientId;
    private TextEdit txtKeyVaultUri;
    private TextEdit txtClientSecret;
    private TextEdit txtTenantId;
    private LabelControl lblClientSecret;
    private LabelControl lblClientId;
    private LabelControl lblTenantID;
    private LabelControl lblUrl;
    private LabelControl lblSecretName;
    private LabelControl lblSaveFileName;
    private LineLabelControl lblAzureKeyVault;
    private ButtonEdit textEditAzureFilePath;
    private XtraSaveFileDialog xtraSaveFileDialog;
    private SimpleButton butOpenSelectSecretDialog;
    private TextEdit txtSecretName;
    private FlowLayoutPanel flowLayoutPanel1;
    private ButtonEdit textEditLocalFilePath;
    private LabelControl lblOpenFileName;
    private XtraOpenFileDialog xtraOpenFileDialog1;

    private readonly DownloadRecoveryKitArguments arguments = new DownloadRecoveryKitArguments { RecoveryKitPath = Environment.GetFolderPath(Environment.SpecialFolder.Desktop) };
    public FrmDownloadRecoveryKit()
    {
        CloseWindowOnSuccess = false;
        // Writes into the text boxes, so it depends on InitializeComponent having already run
        // through OnInitializingComponent.
        SetParameters();
    }
    /// <summary>
    /// CommandType, Parameters and StartNewInstall are results for the code that shows this dialog;
    /// OpenResponseFile fills them in.
    /// </summary>
    public SOLROTIA.Console.UI.Enums.CLICommand CommandType { get; set; }

    public SOLROTIACommandArguments Parameters { get; set; }


    public bool StartNewInstall { get; set; }
    /// <summary>
    /// Read from the combo on every access, so each check sees the current selection.
    /// </summary>
    private RecoveryKitSaveLocation DownloadLocation => cbDownloadLocation.GetValue<RecoveryKitSaveLocation>();
    private string zipPath { get; set; }

    protected override IConsoleCommand GetConsoleCommand()
    {
        return ConsoleCommandFactory.Get(SOLROTIA.Console.UI.Enums.CLICommand.DownloadRecoveryKit, ToDownloadRecoveryKitArguments());
    }

    protected override void OnInitializingComponent()
    {
        base.OnInitializingComponent();
        InitializeComponent();
        Translating += (sender, args) =>
        {
            Text = UIResources.lblRecoveryKit;
        };
        HeaderText = UIResources.lblRecoveryKit + " - " + UIResources.lblRecover;
        butOk.Click += OpenResponseFile;
        lblAzureKeyVault.Text = StaticResources.AzureKeyVault;
        lblOpenFileName.Text = UIResources.lblFileName;
        lblSaveFileName.Text = UIResources.lblFileName;
        HideMnuSaveResponseFileButton();
        // The Download action is shown or hidden by SetControlState; it is visible only for Azure.
        ShowMnuCustomActionButton(UIResources.lblDownload, ButOk_Click);
        cbDownloadLocation.FillCombo(GetDownloadLocationOptions());
        // Azure is the initial selection.
        cbDownloadLocation.SetValue(RecoveryKitSaveLocation.Azure);
    }

    /// <summary>
    /// For Azure, saves only the tenant, client ID and vault URI from the form, passing an empty
    /// fourth value rather than the client secret. It never blocks the command.
    /// </summary>
    protected override bool ValidateBeforeCommand()
    {
        if (DownloadLocation == RecoveryKitSaveLocation.Azure)
        {
            var azureKeyVaultSettings = new AzureKeyVaultSettings(txtTenantId.Text, txtClientId.Text, txtKeyVaultUri.Text, "");
            AzureKeyVaultHelper.SaveAzureKeyVaultParameters(this, azureKeyVaultSettings);
        }

        return true;
    }

    /// <summary>
    /// The picker needs all four connection values, which is why SetControlState enables this
    /// button only when ValidateAzureParameters passes. Cancelling leaves the secret name
    /// unchanged.
    /// </summary>
    private void butOpenSelectSecretDialog_Click(object sender, EventArgs e)
    {
        using (var form = new FrmSelectSecret(txtTenantId.Text, txtClientId.Text, txtClientSecret.Text, txtKeyVaultUri.Text))
        {
            if (form.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            txtSecretName.Text = form.SelectedSecretName;
        }
    }

    /// <summary>
    /// Pairs each value with its display text; None is not offered, so the user can pick only Azure
    /// or File.
    /// </summary>
    private (RecoveryKitSaveLocation, string)[] GetDownloadLocationOptions()
    {
        return new[]
        {
            (RecoveryKitSaveLocation.Azure, StaticResources.AzureKeyVault),
            (RecoveryKitSaveLocation.File, UIResources.lblLocal)
        };
    }
    private void OnUserControlChanged(object sender, EventArgs e)
    {
        SetControlState();
    }

    private void OpenResponseFile(object sender, EventArgs e)
    {
        StartNewInstall = true;
        // The folder is named after the secret for Azure or the zip's base name for File. For
        // example, C:\Kits\backup.zip unzips into TempImportedRecoveryKitDirectory\backup.
        var fileUnzipPath = System.IO.Path.Combine(new TempFolderConfiguration(null).TempImportedRecoveryKitDirectory, DownloadLocation == RecoveryKitSaveLocation.Azure ? txtSecretName.Text : System.IO.
        Path.GetFileNameWithoutExtension(zipPath));

        if (!ZipHelper.UnzipFile(zipPath, fileUnzipPath, false, true))
        {
            MessageHelper.Error(this, MsgResources.UnableToUnzipTheRecoveryKitFile);
            return;
        }

        // The kit is expected to hold server_install.json and EncryptionKeys.bin at the root of
        // the unzipped folder.
        var installSettingsJson = System.IO.File.ReadAllText(System.IO.Path.Combine(fileUnzipPath, "server_install.json"));
        CommandType = ResponseFileHelper.GetCommandType(installSettingsJson, out var commandText);
        Parameters = ResponseFileHelper.GetParameters(CommandType, commandText);
        (Parameters as InstallArguments).ImportedEncryptionKeysPath = System.IO.Path.Combine(fileUnzipPath, "EncryptionKeys.bin");
        // Setting DialogResult on a modal form closes it with OK.
        DialogResult = DialogResult.OK;
    }

    private void SetControlState()
    {
        butOk.Enabled = ValidateData();
        mnuCustomAction.Visibility = DownloadLocation == RecoveryKitSaveLocation.Azure
            ? BarItemVisibility.Always
            : BarItemVisibility.Never;

        textEditLocalFilePath.Visible = DownloadLocation == RecoveryKitSaveLocation.File;
        lblOpenFileName.Visible = DownloadLocation == RecoveryKitSaveLocation.File;
        lblSaveFileName.Visible = DownloadLocation == RecoveryKitSaveLocation.Azure;
        textEditAzureFilePath.Visible = DownloadLocation == RecoveryKitSaveLocation.Azure;
        azureSavingContainer.Visible = DownloadLocation == RecoveryKitSaveLocation.Azure;
        butOpenSelectSecretDialog.Enabled = ValidateAzureParameters();
    }

    private void SetParameters()
    {
        var azureKeyVaultSettings = AzureKeyVaultHelper.GetAzureKeyVaultSettings();
        txtClientId.Text = azureKeyVaultSettings.ClientId;
        txtTenantId.Text = azureKeyVaultSettings.TenantId;
        txtKeyVaultUri.Text = azureKeyVaultSettings.VaultUri;
        textEditAzureFilePath.Text = arguments.RecoveryKitPath;
    }

    private void textEditImportFilePath_ButtonClick(object sender, ButtonPressedEventArgs e)
    {
        // A path with an extension is treated as a file and split: C:\Kits\a.zip opens in C:\Kits
        // with a.zip filled in. A path without one, such as the default desktop folder, is opened
        // as the directory.
        if (System.IO.Path.HasExtension(textEditAzureFilePath.Text))
        {
            xtraSaveFileDialog.InitialDirectory = System.IO.Path.GetDirectoryName(textEditAzureFilePath.Text);
            xtraSaveFileDialog.FileName = System.IO.Path.GetFileName(textEditAzureFilePath.Text);
        }
        else
        {
            xtraSaveFileDialog.InitialDirectory = textEditAzureFilePath.Text;
            xtraSaveFileDialog.FileName = string.Empty;
        }

        if (xtraSaveFileDialog.ShowDialog(this) != DialogResult.OK)
        {
            return;
        }

        textEditAzureFilePath.Text = xtraSaveFileDialog.FileName;
    }

    private void TextEditOpenFilePath_ButtonClick(object sender, ButtonPressedEventArgs e)
    {
        xtraOpenFileDialog1.FileName = string.Empty;
        if (xtraOpenFileDialog1.ShowDialog(this) != DialogResult.OK)
        {
            return;
        }

        textEditLocalFilePath.Text = xtraOpenFileDialog1.FileName;
    }

    private DownloadRecoveryKitArguments ToDownloadRecoveryKitArguments()
    {
        // For Azure the zip name is the secret name plus .zip, so secret kit1 becomes kit1.zip
        // under the chosen path. An unknown location gives an empty path.
        zipPath = DownloadLocation switch
        {
            RecoveryKitSaveLocation.File => textEditLocalFilePath.Text,
            RecoveryKitSaveLocation.Azure => FileHelper.BuildFilePath(textEditAzureFilePath.Text, $"{txtSecretName.Text}.zip"),
            _ => string.Empty
        };
        var downloadRecoveryKitArguments = new DownloadRecoveryKitArguments
        {
            RecoveryKitPath = zipPath,
            AzureClientID = txtClientId.Text,
            AzureTenantID = txtTenantId.Text,
            AzureKeyVaultUri = txtKeyVaultUri.Text,
            AzureClientSecret = txtClientSecret.Text,
            AzureKeyVaultSecretName = txtSecretName.Text,
            RecoveryKitDownloadLocation = DownloadLocation.ToString()
        };

        return downloadRecoveryKitArguments;
    }

    /// <summary>
    /// True only when all four connection fields are non-empty; text made only of spaces still
    /// counts. The secret name is checked separately in ValidateData.
    /// </summary>
    private bool ValidateAzureParameters()
    {
        return !new[]
        {
            txtTenantId.Text,
            txtClientId.Text,
            txtClientSecret.Text,
            txtKeyVaultUri.Text
            
        }.Any(string.IsNullOrEmpty);
    }

    private bool ValidateData()
    {
        // None passes without checks. Azure needs the target path, the four connection fields and
        // a secret name.
        return DownloadLocation switch
        {
            RecoveryKitSaveLocation.None => true,
            RecoveryKitSaveLocation.File => ValidateFileParameters(),
            RecoveryKitSaveLocation.Azure => ValidateFileParameters() && ValidateAzureParameters() && !string.IsNullOrEmpty(txtSecretName.Text),
            _ => false
        };
    }

    private bool ValidateFileParameters()
    {
        return DownloadLocation switch
        {
            RecoveryKitSaveLocation.File => !string.IsNullOrEmpty(textEditLocalFilePath.Text) && System.IO.File.Exists(textEditLocalFilePath.Text),
            RecoveryKitSaveLocation.Azure => !string.IsNullOrEmpty(textEditAzureFilePath.Text),
            _ => false
        };
    }

    /// <summary>
    /// components owns the save and open file dialogs.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }

        base.Dispose(disposing);
    }

    /// <summary>
    /// The local file row and the Azure rows share one table, and SetControlState hides whichever
    /// set does not match the location. The Key Vault block spans both columns, the open dialog
    /// lists only .zip files, and each editor's EditValueChanged calls OnUserControlChanged.
    /// </summary>
    private void InitializeComponent()
    {
        components = new Container();
        tableLayoutPanel1 = new TableLayoutPanel();
        textEditLocalFilePath = new ButtonEdit();
        lblOpenFileName = new LabelControl();
        azureSavingContainer = new TableLayoutPanel();
        txtClientId = new TextEdit();
        txtKeyVaultUri = new TextEdit();
        txtClientSecret = new TextEdit();
        lblClientSecret = new LabelControl();
        lblClientId = new LabelControl();
        lblTenantID = new LabelControl();
        lblUrl = new LabelControl();
        lblSecretName = new LabelControl();
        lblAzureKeyVault = new LineLabelControl();
        flowLayoutPanel1 = new FlowLayoutPanel();
        txtSecretName = new TextEdit();
        butOpenSelectSecretDialog = new SimpleButton();
        txtTenantId = new TextEdit();
        cbDownloadLocation = new ComboBoxEdit();
        lblLocation = new LabelControl();
        gbRecoveryKit = new LineLabelControl();
        lblSaveFileName = new LabelControl();
        textEditAzureFilePath = new ButtonEdit();
        xtraSaveFileDialog = new XtraSaveFileDialog(components);
        xtraOpenFileDialog1 = new XtraOpenFileDialog(components);
        ((ISupportInitialize)panelControlFooter).BeginInit();
        tableLayoutPanel1.SuspendLayout();
        ((ISupportInitialize)textEditLocalFilePath.Properties).BeginInit();
        azureSavingContainer.SuspendLayout();
        ((ISupportInitialize)txtClientId.Properties).BeginInit();
        ((ISupportInitialize)txtKeyVaultUri.Properties).BeginInit();
        ((ISupportInitialize)txtClientSecret.Properties).BeginInit();
        flowLayoutPanel1.SuspendLayout();
        ((ISupportInitialize)txtSecretName.Properties).BeginInit();
        ((ISupportInitialize)txtTenantId.Properties).BeginInit();
        ((ISupportInitialize)cbDownloadLocation.Properties).BeginInit();
        ((ISupportInitialize)textEditAzureFilePath.Properties).BeginInit();
        SuspendLayout();
        // 
        // panelControlFooter
        // 
        panelControlFooter.Location = new Point(0, 356);
        panelControlFooter.Size = new Size(555, 33);
        // 
        // tableLayoutPanel1
        // 
        tableLayoutPanel1.ColumnCount = 2;
        tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 28.64865f));
        tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 71.35135f));
        tableLayoutPanel1.Controls.Add(textEditLocalFilePath, 1, 2);
        tableLayoutPanel1.Controls.Add(lblOpenFileName, 0, 2);
        tableLayoutPanel1.Controls.Add(azureSavingContainer, 0, 5);
        tableLayoutPanel1.Controls.Add(cbDownloadLocation, 1, 1);
        tableLayoutPanel1.Controls.Add(lblLocation, 0, 1);
        tableLayoutPanel1.Controls.Add(gbRecoveryKit, 0, 0);
        tableLayoutPanel1.Controls.Add(lblSaveFileName, 0, 3);
        tableLayoutPanel1.Controls.Add(textEditAzureFilePath, 1, 3);
        tableLayoutPanel1.Dock = DockStyle.Fill;
        tableLayoutPanel1.Location = new Point(0, 53);
        tableLayoutPanel1.Name = "tableLayoutPanel1";
        tableLayoutPanel1.Padding = new Padding(10);
        tableLayoutPanel1.RowCount = 7;
        tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 30f));
        tableLayoutPanel1.RowStyles.Add(new RowStyle());
        tableLayoutPanel1.RowStyles.Add(new RowStyle());
        tableLayoutPanel1.RowStyles.Add(new RowStyle());
        tableLayoutPanel1.RowStyles.Add(new RowStyle());
        tableLayoutPanel1.RowStyles.Add(new RowStyle());
        tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 20f));
        tableLayoutPanel1.Size = new Size(555, 303);
        tableLayoutPanel1.TabIndex = 11;
        // 
        // textEditLocalFilePath
        // 
        textEditLocalFilePath.Location = new Point(166, 69);
        textEditLocalFilePath.Name = "textEditLocalFilePath";
        textEditLocalFilePath.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton() });
        textEditLocalFilePath.Size = new Size(288, 20);
        textEditLocalFilePath.TabIndex = 152;
        textEditLocalFilePath.ButtonClick += TextEditOpenFilePath_ButtonClick;
        textEditLocalFilePath.EditValueChanged += OnUserControlChanged;
        // 
        // lblOpenFileName
        // 
        lblOpenFileName.Dock = DockStyle.Fill;
        lblOpenFileName.Location = new Point(13, 69);
        lblOpenFileName.Name = "lblOpenFileName";
        lblOpenFileName.Size = new Size(147, 20);
        lblOpenFileName.TabIndex = 151;
        lblOpenFileName.Tag = "[Value]";
        lblOpenFileName.Text = "Filename";
        // 
        // azureSavingContainer
        // 
        azureSavingContainer.ColumnCount = 2;
        tableLayoutPanel1.SetColumnSpan(azureSavingContainer, 2);
        azureSavingContainer.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 28.59813f));
        azureSavingContainer.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 71.40187f));
        azureSavingContainer.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20f));
        azureSavingContainer.Controls.Add(txtClientId, 1, 3);
        azureSavingContainer.Controls.Add(txtKeyVaultUri, 1, 1);
        azureSavingContainer.Controls.Add(txtClientSecret, 1, 4);
        azureSavingContainer.Controls.Add(lblClientSecret, 0, 4);
        azureSavingContainer.Controls.Add(lblClientId, 0, 3);
        azureSavingContainer.Controls.Add(lblTenantID, 0, 2);
        azureSavingContainer.Controls.Add(lblUrl, 0, 1);
        azureSavingContainer.Controls.Add(lblSecretName, 0, 5);
        azureSavingContainer.Controls.Add(lblAzureKeyVault, 0, 0);
        azureSavingContainer.Controls.Add(flowLayoutPanel1, 1, 5);
        azureSavingContainer.Controls.Add(txtTenantId, 1, 2);
        azureSavingContainer.Location = new Point(10, 118);
        azureSavingContainer.Margin = new Padding(0);
        azureSavingContainer.Name = "azureSavingContainer";
        azureSavingContainer.RowCount = 6;
        azureSavingContainer.RowStyles.Add(new RowStyle(SizeType.Absolute, 35f));
        azureSavingContainer.RowStyles.Add(new RowStyle());
        azureSavingContainer.RowStyles.Add(new RowStyle());
        azureSavingContainer.RowStyles.Add(new RowStyle());
        azureSavingContainer.RowStyles.Add(new RowStyle());
        azureSavingContainer.RowStyles.Add(new RowStyle());
        azureSavingContainer.RowStyles.Add(new RowStyle(SizeType.Absolute, 20f));
        azureSavingContainer.Size = new Size(535, 167);
        azureSavingContainer.TabIndex = 148;
        // 
        // txtClientId
        // 
        txtClientId.Location = new Point(155, 90);
        txtClientId.Name = "txtClientId";
        txtClientId.Size = new Size(288, 20);
        txtClientId.TabIndex = 119;
        txtClientId.EditValueChanged += OnUserControlChanged;
        // 
        // txtKeyVaultUri
        // 
        txtKeyVaultUri.Location = new Point(155, 38);
        txtKeyVaultUri.Name = "txtKeyVaultUri";
        txtKeyVaultUri.Size = new Size(288, 20);
        txtKeyVaultUri.TabIndex = 118;
        txtKeyVaultUri.EditValueChanged += OnUserControlChanged;
        // 
        // txtClientSecret
        // 
        txtClientSecret.Location = new Point(155, 116);
        txtClientSecret.Name = "txtClientSecret";
        txtClientSecret.Properties.PasswordChar = '●';
        txtClientSecret.Size = new Size(288, 20);
        txtClientSecret.TabIndex = 117;
        txtClientSecret.EditValueChanged += OnUserControlChanged;
        // 
        // lblClientSecret
        // 
        lblClientSecret.Dock = DockStyle.Fill;
        lblClientSecret.Location = new Point(3, 116);
        lblClientSecret.Name = "lblClientSecret";
        lblClientSecret.Padding = new Padding(0, 3, 0, 0);
        lblClientSecret.Size = new Size(146, 20);
        lblClientSecret.TabIndex = 115;
        lblClientSecret.Text = "Client secret";
        // 
        // lblClientId
        // 
        lblClientId.Dock = DockStyle.Fill;
        lblClientId.Location = new Point(3, 90);
        lblClientId.Name = "lblClientId";
        lblClientId.Padding = new Padding(0, 3, 0, 0);
        lblClientId.Size = new Size(146, 20);
        lblClientId.TabIndex = 114;
        lblClientId.Text = "Client ID";
        // 
        // lblTenantID
        // 
        lblTenantID.Dock = DockStyle.Fill;
        lblTenantID.Location = new Point(3, 64);
        lblTenantID.Name = "lblTenantID";
        lblTenantID.Padding = new Padding(0, 3, 0, 0);
        lblTenantID.Size = new Size(146, 20);
        lblTenantID.TabIndex = 113;
        lblTenantID.Text = "Tenant ID";
        // 
        // lblUrl
        // 
        lblUrl.Dock = DockStyle.Fill;
        lblUrl.Location = new Point(3, 38);
        lblUrl.Name = "lblUrl";
        lblUrl.Padding = new Padding(0, 3, 0, 0);
        lblUrl.Size = new Size(146, 20);
        lblUrl.TabIndex = 112;
        lblUrl.Text = "Url";
        // 
        // lblSecretName
        // 
        lblSecretName.Dock = DockStyle.Fill;
        lblSecretName.Location = new Point(3, 142);
        lblSecretName.Name = "lblSecretName";
        lblSecretName.Size = new Size(146, 22);
        lblSecretName.TabIndex = 120;
        lblSecretName.Text = "Secret name";
        // 
        // lblAzureKeyVault
        // 
        lblAzureKeyVault.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
        lblAzureKeyVault.Appearance.ForeColor = Color.FromArgb(0, 103, 192);
        lblAzureKeyVault.Appearance.Options.UseForeColor = true;
        lblAzureKeyVault.AutoSizeMode = LabelAutoSizeMode.None;
        azureSavingContainer.SetColumnSpan(lblAzureKeyVault, 2);
        lblAzureKeyVault.LineColor = Color.FromArgb(160, 160, 160);
        lblAzureKeyVault.LineVisible = true;
        lblAzureKeyVault.Location = new Point(3, 18);
        lblAzureKeyVault.Name = "lblAzureKeyVault";
        lblAzureKeyVault.Size = new Size(529, 14);
        lblAzureKeyVault.TabIndex = 122;
        lblAzureKeyVault.Tag = "[Value]";
        lblAzureKeyVault.Text = "Azure Key Vault";
        // 
        // flowLayoutPanel1
        // 
        flowLayoutPanel1.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        flowLayoutPanel1.Controls.Add(txtSecretName);
        flowLayoutPanel1.Controls.Add(butOpenSelectSecretDialog);
        flowLayoutPanel1.Location = new Point(152, 139);
        flowLayoutPanel1.Margin = new Padding(0);
        flowLayoutPanel1.Name = "flowLayoutPanel1";
        flowLayoutPanel1.Size = new Size(383, 25);
        flowLayoutPanel1.TabIndex = 126;
        // 
        // txtSecretName
        // 
        txtSecretName.Location = new Point(3, 3);
        txtSecretName.Name = "txtSecretName";
        txtSecretName.Size = new Size(247, 20);
        txtSecretName.TabIndex = 125;
        txtSecretName.EditValueChanged += OnUserControlChanged;
        // 
        // butOpenSelectSecretDialog
        // 
        butOpenSelectSecretDialog.Appearance.Options.UseTextOptions = true;
        butOpenSelectSecretDialog.Appearance.TextOptions.HAlignment = HorzAlignment.Center;
        butOpenSelectSecretDialog.Appearance.TextOptions.VAlignment = VertAlignment.Center;
        butOpenSelectSecretDialog.Location = new Point(256, 3);
        butOpenSelectSecretDialog.Name = "butOpenSelectSecretDialog";
        butOpenSelectSecretDialog.Size = new Size(35, 20);
        butOpenSelectSecretDialog.TabIndex = 124;
        butOpenSelectSecretDialog.Tag = "[Value]";
        butOpenSelectSecretDialog.Text = "...";
        butOpenSelectSecretDialog.Click += butOpenSelectSecretDialog_Click;
        // 
        // txtTenantId
        // 
        txtTenantId.Location = new Point(155, 64);
        txtTenantId.Name = "txtTenantId";
        txtTenantId.Size = new Size(288, 20);
        txtTenantId.TabIndex = 116;
        txtTenantId.EditValueChanged += OnUserControlChanged;
        // 
        // cbDownloadLocation
        // 
        cbDownloadLocation.Location = new Point(166, 43);
        cbDownloadLocation.Name = "cbDownloadLocation";
        cbDownloadLocation.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
        cbDownloadLocation.Properties.TextEditStyle = TextEditStyles.HideTextEditor;
        cbDownloadLocation.Size = new Size(288, 20);
        cbDownloadLocation.TabIndex = 146;
        cbDownloadLocation.EditValueChanged += OnUserControlChanged;
        // 
        // lblLocation
        // 
        lblLocation.Dock = DockStyle.Fill;
        lblLocation.Location = new Point(13, 43);
        lblLocation.Name = "lblLocation";
        lblLocation.Size = new Size(147, 20);
        lblLocation.TabIndex = 147;
        lblLocation.Text = "Save location";
        // 
        // gbRecoveryKit
        // 
        gbRecoveryKit.AutoSizeMode = LabelAutoSizeMode.None;
        tableLayoutPanel1.SetColumnSpan(gbRecoveryKit, 2);
        gbRecoveryKit.Dock = DockStyle.Bottom;
        gbRecoveryKit.LineColor = Color.FromArgb(160, 160, 160);
        gbRecoveryKit.LineVisible = true;
        gbRecoveryKit.Location = new Point(13, 18);
        gbRecoveryKit.Name = "gbRecoveryKit";
        gbRecoveryKit.Size = new Size(529, 19);
        gbRecoveryKit.TabIndex = 126;
        gbRecoveryKit.Text = "Recovery Kit";
        // 
        // lblSaveFileName
        // 
        lblSaveFileName.Dock = DockStyle.Fill;
        lblSaveFileName.Location = new Point(13, 95);
        lblSaveFileName.Name = "lblSaveFileName";
        lblSaveFileName.Size = new Size(147, 20);
        lblSaveFileName.TabIndex = 149;
        lblSaveFileName.Tag = "[Value]";
        lblSaveFileName.Text = "Filename";
        // 
        // textEditAzureFilePath
        // 
        textEditAzureFilePath.Location = new Point(166, 95);
        textEditAzureFilePath.Name = "textEditAzureFilePath";
        textEditAzureFilePath.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton() });
        textEditAzureFilePath.Size = new Size(288, 20);
        textEditAzureFilePath.TabIndex = 150;
        textEditAzureFilePath.ButtonClick += textEditImportFilePath_ButtonClick;
        textEditAzureFilePath.EditValueChanged += OnUserControlChanged;
        // 
        // xtraSaveFileDialog
        // 
        xtraSaveFileDialog.FileName = "xtraSaveFileDialog1";
        // 
        // xtraOpenFileDialog1
        // 
        xtraOpenFileDialog1.FileName = "xtraOpenFileDialog1";
        xtraOpenFileDialog1.Filter = "zip files (*.zip)|*.zip";
        // 
        // FrmDownloadRecoveryKit
        // 
        AutoScaleDimensions = new SizeF(6f, 13f);
        AutoScaleMode = AutoScaleMode.Font;
        ClientSize = new Size(555, 389);
        Controls.Add(tableLayoutPanel1);
        Name = "FrmDownloadRecoveryKit";
        Text = "FrmDownloadRecoveryKit";
        Controls.SetChildIndex(panelControlFooter, 0);
        Controls.SetChildIndex(tableLayoutPanel1, 0);
        ((ISupportInitialize)panelControlFooter).EndInit();
        tableLayoutPanel1.ResumeLayout(false);
        tableLayoutPanel1.PerformLayout();
        ((ISupportInitialize)textEditLocalFilePath.Properties).EndInit();
        azureSavingContainer.ResumeLayout(false);
        azureSavingContainer.PerformLayout();
        ((ISupportInitialize)txtClientId.Properties).EndInit();
        ((ISupportInitialize)txtKeyVaultUri.Properties).EndInit();
        ((ISupportInitialize)txtClientSecret.Properties).EndInit();
        flowLayoutPanel1.ResumeLayout(false);
        ((ISupportInitialize)txtSecretName.Properties).EndInit();
        ((ISupportInitialize)txtTenantId.Properties).EndInit();
        ((ISupportInitialize)cbDownloadLocation.Properties).EndInit();
        ((ISupportInitialize)textEditAzureFilePath.Properties).EndInit();
        ResumeLayout(false);
        PerformLayout();
    }
}
