/*
 * A wizard page for the gateway install that edits the external access URL, the HTTP and TCP
 * listener ports, the HTTPS certificate source and the recording folder. SetParameters copies the
 * inherited parameters object into the controls, UpdateParameters writes the controls back into
 * it, and ValidateData decides whether the page holds usable input. Editor events route through
 * UpdateControlsState and UpdateHttpListenerProtocol to keep the enabled state consistent, then
 * call CallDataChanged. Controls are created in InitializeComponent, so the constructor runs it
 * before touching any of them.
 */
using DevExpress.XtraEditors;
using Daldevel.Images;
using SOLROTIA.Console.Common.Business;
using SOLROTIA.Console.Common.Business.Action.DaldevelGateway;
using SOLROTIA.Console.Common.Business.Argument.DaldevelGateway;
using SOLROTIA.Console.Common.Business.Helper;
using SOLROTIA.Console.UI.Business.Managers;
using SOLROTIA.Console.UI.Form;
using SOLROTIA.Console.Common.Utils;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Properties;
using DevExpress.Utils;

namespace SOLROTIA.Console.UI.UserControls.DaldevelGateway;

/// <summary>
/// Inherits the parameters field, CallDataChanged and CheckMandatoryTextValues from its wizard-page
/// base.
/// </summary>
public class UCListenersConfigurationGatewayInstall : UCBaseInstallDaldevelGatewayWizardPage
{
    #region Attributes

    private IContainer components;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
    private LabelControl lblAccessUri;
    private Controls.LineLabelControl lblDaldevelGatewayListeners;
    private LabelControl lblHttpListener;
    private LabelControl lblTcpListener;
    private Controls.LineLabelControl lblCertificateConfiguration;
    private LabelControl lblCertificateFile;
    private LabelControl lblCertificatePassword2;
    private LabelControl lblPrivateKeyFile;
    /// <summary>
    /// Holds either a PFX-style file or a PEM/CRT certificate; the helper's verdict on this path
    /// decides whether the password or the private key field applies.
    /// </summary>
    private ButtonEdit txtCertificateFilePath;
    private ButtonEdit txtCertificatePrivateKeyFilePath;
    /// <summary>
    /// Port spin edits use a whole-number mask; their decimal values are cast to int wherever they
    /// are read.
    /// </summary>
    private SpinEdit seExternalUrlPort;
    private SpinEdit seHttpListenerPort;
    private SpinEdit seTcpListenerPort;
    /// <summary>
    /// Fixed to the single item "tcp" and disabled in the designer; no code reads or changes it.
    /// </summary>
    private ComboBoxEdit cbxTcpListenerProtocol;
    private ComboBoxEdit cbxHttpListenerProtocol;
    private ComboBoxEdit cbxExternalUrlProtocol;
    private OpenFileDialog ofdCertificateFile;
    private OpenFileDialog ofdCertificatePrivateKeyFile;
    private TextEdit txtExternalUrlHost;
    /// <summary>
    /// Both listener host fields are fixed and disabled in the designer and are never written to
    /// parameters.
    /// </summary>
    private TextEdit txtHttpListenerHost;
    private TextEdit txtTcpListenerHost;
    private TextEdit txtCertificatePassword;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
    private System.Windows.Forms.PictureBox imgInformation;
    private HyperlinkLabelControl lblDaldevelGatewayDocumentation;
    private ButtonEdit txtRecordingPath;
    private LabelControl lblRecordingStoragePath;
    private Controls.LineLabelControl lblOtherConfiguration;
    private FolderBrowserDialog fbRecordingPath;
    /// <summary>
    /// This box and rbWindowsStoreCertificate share RadioGroupIndex 1, so checking one unchecks the
    /// other.
    /// </summary>
    private CheckEdit rbCustomCertificate;
    private CheckEdit rbWindowsStoreCertificate;
    private LabelControl lblCertificateSubjectName;
    /// <summary>
    /// The three store fields are disabled in the designer and filled only by the
    /// select-certificate dialog or by SetParameters.
    /// </summary>
    private TextEdit txtWindowsStoreCertificateSubjectName;
    private SimpleButton butSelectCertificate;
    private LabelControl lblCertificateStoreName;
    private TextEdit txtWindowsStoreCertificateStoreName;
    private LabelControl lblCertificateStoreLocation;
    private TextEdit txtWindowsStoreCertificateStoreLocation;

    #endregion

    #region Property
    public string ExternalUrl
    {
        get
        {
            string value = null;
            if (!string.IsNullOrWhiteSpace(txtExternalUrlHost.Text))
            {
                value = $"{cbxExternalUrlProtocol.Text}://{txtExternalUrlHost.Text}:{seExternalUrlPort.Value}";
            }

            return value;
        }
    }
    public int HttpListenerPort => (int)seHttpListenerPort.Value;
    #endregion

    #region Constructor

    /// <summary>
    /// Setup wizard data to show
    /// </summary>
    public UCListenersConfigurationGatewayInstall()
        : base("Gateway-Listeners-Configuration",
            UIResources.lblDaldevelGatewayListeners,
            ImageResources.GetSvgLargeImage("DaldevelGateway", ImagePaletteType.PrimaryColor))
    {
        // Must come first: every control used below is created here.
        InitializeComponent();
        imgInformation.Image = ImageResources.GetRibbonSmall("Information");
        lblDaldevelGatewayDocumentation.Appearance.LinkColor = ThemeManager.ColorBlue;

        // Starting ports only; SetParameters overwrites them once arguments arrive.
        seHttpListenerPort.EditValue = DaldevelGatewayServiceInfo.DefaultHttpListenerPort;
        seTcpListenerPort.EditValue = DaldevelGatewayServiceInfo.DefaultTcpListenerPort;
        // Replaces the designer's port of 0 with the helper's default for the designer's "https"
        // protocol.
        UpdateExternalUrlPort();
        UpdateControlsState();
    }
    #endregion

    #region Methods

    protected override void SetParameters(InstallDaldevelGatewayArguments args)
    {
        // The lines below read the inherited parameters field, so the base call stays first.
        base.SetParameters(args);

        seHttpListenerPort.Value = parameters.GatewayHttpListenerPort;
        seTcpListenerPort.Value = parameters.GatewayTcpListenerPort;

        try
        {
            // The Uri constructor throws on a null or malformed URL, and the catch then resets the
            // fields. The protocol is set before the port because changing the protocol runs
            // UpdateExternalUrlPort, which would overwrite an earlier port. A URL with no explicit
            // port yields the scheme's default port from Uri.
            Uri uri = new Uri(parameters.GatewayExternalUrl);
            cbxExternalUrlProtocol.Text = uri.Scheme;
            txtExternalUrlHost.Text = uri.Host;
            seExternalUrlPort.Value = uri.Port;
        }
        catch
        {
            cbxExternalUrlProtocol.Text = Uri.UriSchemeHttps;
            txtExternalUrlHost.Text = null;
            seExternalUrlPort.Text = DaldevelGatewayHelper.GetProtocolDefaultPort(cbxExternalUrlProtocol.Text);
        }

        bool enableHttps = parameters.GatewayListenerEnableHttps;

        // Changing this combo runs UpdateControlsState through its handler.
        cbxHttpListenerProtocol.Text = enableHttps ? Uri.UriSchemeHttps : Uri.UriSchemeHttp;

        // With HTTPS off, or with no stored source, the source falls back to Custom. The value is
        // compared by enum name, so an unknown name leaves both boxes unchecked.
        string certificateSource = enableHttps ? parameters.GatewayCertificateSource : null;
        if (string.IsNullOrWhiteSpace(certificateSource))
        {
            certificateSource = GatewayCertificateSource.Custom.ToString();
        }

        bool enableCustomCertificate = certificateSource == GatewayCertificateSource.Custom.ToString();
        bool enableWindowsStoreCertificate = certificateSource == GatewayCertificateSource.WindowsStore.ToString();

        rbCustomCertificate.Checked = enableCustomCertificate;
        rbWindowsStoreCertificate.Checked = enableWindowsStoreCertificate;

        // Only the active group is loaded. When HTTPS is off the Custom branch is taken and its
        // three fields are cleared to null.
        if (enableCustomCertificate)
        {
            txtCertificateFilePath.Text = enableHttps ? parameters.GatewayCertificateFilePath : null;
            txtCertificatePassword.Text = enableHttps ? parameters.GatewayCertificatePassword : null;
            txtCertificatePrivateKeyFilePath.Text = enableHttps ? parameters.GatewayCertificatePrivateKeyFilePath : null;
        }
        else if (enableWindowsStoreCertificate)
        {
            txtWindowsStoreCertificateSubjectName.Text = enableHttps ? parameters.GatewayCertificateSubjectName : null;
            txtWindowsStoreCertificateStoreName.Text = enableHttps ? parameters.GatewayCertificateStoreName : null;
            txtWindowsStoreCertificateStoreLocation.Text = enableHttps ? parameters.GatewayCertificateStoreLocation : null;
        }

        txtRecordingPath.Text = parameters.GatewayRecordingPath;
        CallDataChanged(true);
    }

    protected override void UpdateParameters()
    {
        // Nothing has been loaded yet, so there is nowhere to write.
        if (parameters == null)
        {
            return;
        }

        parameters.GatewayHttpListenerPort = (int)seHttpListenerPort.Value;
        parameters.GatewayTcpListenerPort = (int)seTcpListenerPort.Value;
        parameters.GatewayExternalUrl = ExternalUrl;

        // Reads the listener combo, not the external URL protocol, so an https access URL can
        // still pair with an http listener.
        bool enableHttps = DaldevelGatewayHelper.IsProtocolHttps(cbxHttpListenerProtocol.Text);

        // Update https-related parameters
        parameters.GatewayListenerEnableHttps = enableHttps;

        bool enableCustomCertificate = rbCustomCertificate.Checked;
        bool enableWindowsStoreCertificate = rbWindowsStoreCertificate.Checked;

        // Null when HTTPS is off; WindowsStore only when that box is checked; otherwise Custom,
        // even if neither box is checked.
        parameters.GatewayCertificateSource = !enableHttps ? null : enableWindowsStoreCertificate ?
            GatewayCertificateSource.WindowsStore.ToString() : GatewayCertificateSource.Custom.ToString();

        // Update private key and public certificate data
        parameters.GatewayCertificateFilePath = enableHttps && enableCustomCertificate ? txtCertificateFilePath.Text : null;
        // Fields of the inactive source are nulled, so switching sources never leaves stale paths
        // or passwords in the arguments.
        parameters.GatewayCertificatePassword = enableHttps && enableCustomCertificate ? txtCertificatePassword.Text : null;
        parameters.GatewayCertificatePrivateKeyFilePath = enableHttps && enableCustomCertificate ? txtCertificatePrivateKeyFilePath.Text : null;

        // Update Windows certificate store data
        parameters.GatewayCertificateSubjectName = enableHttps && enableWindowsStoreCertificate ? txtWindowsStoreCertificateSubjectName.Text : null;
        parameters.GatewayCertificateStoreName = enableHttps && enableWindowsStoreCertificate ? txtWindowsStoreCertificateStoreName.Text : null;
        parameters.GatewayCertificateStoreLocation = enableHttps && enableWindowsStoreCertificate ? txtWindowsStoreCertificateStoreLocation.Text : null;

        // Update recording data
        parameters.GatewayRecordingPath = txtRecordingPath.Text;
    }

    protected override bool ValidateData()
    {
        // The &= operator does not short-circuit, so the certificate and folder checks still run
        // after an earlier failure.
        bool ret = ExternalUrl != null;

        if (DaldevelGatewayHelper.IsProtocolHttps(cbxHttpListenerProtocol.Text))
        {
            ret &= ValidateCertificateData();
        }

        ret &= ValidateRecordingFolder();

        return ret;
    }

    /// <summary>
    /// A blank path passes. Otherwise it must be fully qualified: "C:\rec" and "\\srv\share" pass,
    /// while "rec" and the drive-relative "C:rec" fail. The folder's existence is not checked.
    /// </summary>
    protected bool ValidateRecordingFolder()
    {
        if (string.IsNullOrWhiteSpace(txtRecordingPath.Text))
        {
            return true;
        }

        return Path.IsPathFullyQualified(txtRecordingPath.Text);
    }

    private void ButSelectCertificate_Click(object sender, EventArgs e)
    {
        using FrmSelectCertificateStore frm = new FrmSelectCertificateStore();
        // Cancelling the dialog or choosing no store leaves the fields untouched.
        if (frm.ShowDialog(ParentForm) != DialogResult.OK || frm.CertificateStore == null)
        {
            return;
        }

        System.Security.Cryptography.X509Certificates.X509Certificate2 certificate = WindowsCertificateStoreUtils.GetCertificateFromStore(frm.CertificateStore);
        // When no certificate comes back, the fields are kept and no change is signalled.
        if (certificate != null)
        {
            // Stores the certificate's common name rather than its full subject, plus the store's
            // name and its location enum text.
            txtWindowsStoreCertificateSubjectName.Text = WindowsCertificateStoreUtils.GetCommonNameFromCertificate(certificate);
            txtWindowsStoreCertificateStoreName.Text = frm.CertificateStore.Name;
            txtWindowsStoreCertificateStoreLocation.Text = frm.CertificateStore.Location.ToString();

            CallDataChanged();
        }
    }

    private void CbxExternalUrlProtocol_EditValueChanged(object sender, EventArgs e)
    {
        // Order matters here. The port is reset to the new protocol's default, discarding any
        // custom port. The listener protocol is then forced, which fires its own handler before
        // the final notification.
        UpdateExternalUrlPort();
        UpdateHttpListenerProtocol();
        CallDataChanged();
    }

    private void CbxHttpListenerProtocol_EditValueChanged(object sender, EventArgs e)
    {
        UpdateControlsState();
        CallDataChanged();
    }

    private void ControlEdit_EditValueChanged(object sender, EventArgs e)
    {
        CallDataChanged();
    }

    private void lblDaldevelGatewayDocumentation_HyperlinkClick(object sender, HyperlinkClickEventArgs e)
    {
        lblDaldevelGatewayDocumentation.LinkVisited = true;
        // UseShellExecute is required for a URL to open in the default browser on .NET Core and
        // later.
        Process.Start(new ProcessStartInfo("https://redirection.example/gateway-configuration")
        {
            UseShellExecute = true
        });
    }

    /// <summary>
    /// Wired to CheckedChanged of both boxes, so one click can fire it twice, once for the box
    /// turning off and once for the box turning on.
    /// </summary>
    private void RbCertificateType_EditValueChanged(object sender, EventArgs e)
    {
        UpdateControlsState();
        CallDataChanged();
    }

    private void SetCertificateFilePathValue(string filePath)
    {
        txtCertificateFilePath.Text = filePath;
        // The tooltip repeats the full path so that a long path stays readable in the narrow
        // field.
        txtCertificateFilePath.ToolTip = filePath;
    }

    private void SetCertificatePrivateKeyFilePathValue(string filePath)
    {
        txtCertificatePrivateKeyFilePath.Text = filePath;
        txtCertificatePrivateKeyFilePath.ToolTip = filePath;
    }

    private void SetRecordingPathValue(string path)
    {
        txtRecordingPath.Text = path;
        txtRecordingPath.ToolTip = path;
    }

    private void TxtCertificateFilePath_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
    {
        if (ofdCertificateFile.ShowDialog(ParentForm) == DialogResult.OK)
        {
            SetCertificateFilePathValue(ofdCertificateFile.FileName);
            CallDataChanged();
        }
    }

    /// <summary>
    /// A new certificate path can switch which of the password and private key fields is enabled.
    /// </summary>
    private void TxtCertificateFilePath_EditValueChanged(object sender, EventArgs e)
    {
        UpdateControlsState();
        CallDataChanged();
    }

    private void TxtCertificatePrivateKeyFilePath_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
    {
        if (ofdCertificatePrivateKeyFile.ShowDialog(ParentForm) == DialogResult.OK)
        {
            SetCertificatePrivateKeyFilePathValue(ofdCertificatePrivateKeyFile.FileName);
            CallDataChanged();
        }
    }

    private void TxtRecordingPath_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
    {
        if (fbRecordingPath.ShowDialog(ParentForm) == DialogResult.OK)
        {
            SetRecordingPathValue(fbRecordingPath.SelectedPath);
            CallDataChanged();
        }
    }

    private void UpdateControlsState()
    {
        // The store name and location fields are not touched here; they keep their
        // designer-disabled state.
        bool enableHttps = DaldevelGatewayHelper.IsProtocolHttps(cbxHttpListenerProtocol.EditValue as string);

        rbCustomCertificate.Enabled = enableHttps;
        rbWindowsStoreCertificate.Enabled = enableHttps;

        if (enableHttps)
        {
            bool enableCustomCertificate = rbCustomCertificate.Checked;
            bool enableWindowsStoreCertificate = rbWindowsStoreCertificate.Checked;

            // "Custom certificate" group
            txtCertificateFilePath.Enabled = enableCustomCertificate;

            // With no certificate path, both dependent fields stay disabled until a file is
            // chosen.
            if (enableCustomCertificate && !string.IsNullOrWhiteSpace(txtCertificateFilePath.Text))
            {
                bool isPfxFile = DaldevelGatewayHelper.IsPfxFile(txtCertificateFilePath.Text);

                txtCertificatePassword.Enabled = isPfxFile;
                txtCertificatePrivateKeyFilePath.Enabled = !isPfxFile;
            }
            else
            {
                txtCertificatePassword.Enabled = false;
                txtCertificatePrivateKeyFilePath.Enabled = false;
            }

            // "Windows store certificate" group
            butSelectCertificate.Enabled = enableWindowsStoreCertificate;
        }
        else
        {
            // Disable all controls
            txtCertificateFilePath.Enabled = false;
            txtCertificatePassword.Enabled = false;
            txtCertificatePrivateKeyFilePath.Enabled = false;
            butSelectCertificate.Enabled = false;
        }
    }

    private void UpdateExternalUrlPort()
    {
        // Overwrites any port the user typed with the helper's default for the chosen scheme.
        seExternalUrlPort.EditValue = DaldevelGatewayHelper.GetProtocolDefaultPort(cbxExternalUrlProtocol.EditValue as string);
    }

    private void UpdateHttpListenerProtocol()
    {
        bool enableHttps = DaldevelGatewayHelper.IsProtocolHttps(cbxExternalUrlProtocol.EditValue as string);

        // An http access URL locks the listener to http. Switching back to https only unlocks the
        // combo and leaves its current value as it is.
        if (!enableHttps)
        {
            cbxHttpListenerProtocol.EditValue = Uri.UriSchemeHttp;
            cbxHttpListenerProtocol.Enabled = false;
        }
        else
        {
            cbxHttpListenerProtocol.Enabled = true;
        }
    }

    /// <summary>
    /// Returns true only when the active source's required field is filled. For Custom this is the
    /// password when the helper classes the path as PFX, otherwise the private key path. For the
    /// store it is only the subject name.
    /// </summary>
    private bool ValidateCertificateData()
    {
        bool enableCustomCertificate = rbCustomCertificate.Checked;
        bool enableWindowsStoreCertificate = rbWindowsStoreCertificate.Checked;

        if (enableCustomCertificate)
        {
            string certificateFilePath = txtCertificateFilePath.Text;

            if (!string.IsNullOrWhiteSpace(certificateFilePath))
            {
                return DaldevelGatewayHelper.IsPfxFile(certificateFilePath) ? CheckMandatoryTextValues(txtCertificatePassword) : CheckMandatoryTextValues(txtCertificatePrivateKeyFilePath);
            }
        }
        else if (enableWindowsStoreCertificate)
        {
            return CheckMandatoryTextValues(txtWindowsStoreCertificateSubjectName);
        }

        // Reached with Custom and a blank file path, or with neither box checked.
        return false;
    }

    /// <summary>
    /// Releases designer components before the base control is disposed.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// Builds a 17-row, 4-column layout and wires the editor events to the handlers above. The
    /// store name and location fields get no change handler, and the documentation label's link is
    /// routed to the hyperlink handler.
    /// </summary>
    private void InitializeComponent()
    {
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.lblRecordingStoragePath = new DevExpress.XtraEditors.LabelControl();
            this.lblOtherConfiguration = new SOLROTIA.Console.UI.Controls.LineLabelControl();
            this.txtRecordingPath = new DevExpress.XtraEditors.ButtonEdit();
            this.cbxTcpListenerProtocol = new DevExpress.XtraEditors.ComboBoxEdit();
            this.cbxHttpListenerProtocol = new DevExpress.XtraEditors.ComboBoxEdit();
            this.lblAccessUri = new DevExpress.XtraEditors.LabelControl();
            this.lblDaldevelGatewayListeners = new SOLROTIA.Console.UI.Controls.LineLabelControl();
            this.lblHttpListener = new DevExpress.XtraEditors.LabelControl();
            this.lblTcpListener = new DevExpress.XtraEditors.LabelControl();
            this.lblCertificateConfiguration = new SOLROTIA.Console.UI.Controls.LineLabelControl();
            this.rbCustomCertificate = new DevExpress.XtraEditors.CheckEdit();
            this.lblCertificateFile = new DevExpress.XtraEditors.LabelControl();
            this.lblCertificatePassword2 = new DevExpress.XtraEditors.LabelControl();
            this.lblPrivateKeyFile = new DevExpress.XtraEditors.LabelControl();
            this.txtCertificateFilePath = new DevExpress.XtraEditors.ButtonEdit();
            this.txtCertificatePrivateKeyFilePath = new DevExpress.XtraEditors.ButtonEdit();
            this.seExternalUrlPort = new DevExpress.XtraEditors.SpinEdit();
            this.seHttpListenerPort = new DevExpress.XtraEditors.SpinEdit();
            this.seTcpListenerPort = new DevExpress.XtraEditors.SpinEdit();
            this.cbxExternalUrlProtocol = new DevExpress.XtraEditors.ComboBoxEdit();
            this.txtExternalUrlHost = new DevExpress.XtraEditors.TextEdit();
            this.txtHttpListenerHost = new DevExpress.XtraEditors.TextEdit();
            this.txtTcpListenerHost = new DevExpress.XtraEditors.TextEdit();
            this.txtCertificatePassword = new DevExpress.XtraEditors.TextEdit();
            this.rbWindowsStoreCertificate = new DevExpress.XtraEditors.CheckEdit();
            this.lblCertificateSubjectName = new DevExpress.XtraEditors.LabelControl();
            this.txtWindowsStoreCertificateSubjectName = new DevExpress.XtraEditors.TextEdit();
            this.butSelectCertificate = new DevExpress.XtraEditors.SimpleButton();
            this.lblCertificateStoreName = new DevExpress.XtraEditors.LabelControl();
            this.txtWindowsStoreCertificateStoreName = new DevExpress.XtraEditors.TextEdit();
            this.lblCertificateStoreLocation = new DevExpress.XtraEditors.LabelControl();
            this.txtWindowsStoreCertificateStoreLocation = new DevExpress.XtraEditors.TextEdit();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.imgInformation = new System.Windows.Forms.PictureBox();
            this.lblDaldevelGatewayDocumentation = new DevExpress.XtraEditors.HyperlinkLabelControl();
            this.ofdCertificateFile = new System.Windows.Forms.OpenFileDialog();
            this.ofdCertificatePrivateKeyFile = new System.Windows.Forms.OpenFileDialog();
            this.fbRecordingPath = new System.Windows.Forms.FolderBrowserDialog();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtRecordingPath.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbxTcpListenerProtocol.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbxHttpListenerProtocol.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbCustomCertificate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCertificateFilePath.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCertificatePrivateKeyFilePath.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.seExternalUrlPort.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.seHttpListenerPort.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.seTcpListenerPort.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbxExternalUrlProtocol.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtExternalUrlHost.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtHttpListenerHost.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTcpListenerHost.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCertificatePassword.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbWindowsStoreCertificate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtWindowsStoreCertificateSubjectName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtWindowsStoreCertificateStoreName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtWindowsStoreCertificateStoreLocation.Properties)).BeginInit();
            this.tableLayoutPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imgInformation)).BeginInit();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 4;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 169F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 117F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 117F));
            this.tableLayoutPanel1.Controls.Add(this.lblRecordingStoragePath, 0, 15);
            this.tableLayoutPanel1.Controls.Add(this.lblOtherConfiguration, 0, 14);
            this.tableLayoutPanel1.Controls.Add(this.txtRecordingPath, 1, 15);
            this.tableLayoutPanel1.Controls.Add(this.cbxTcpListenerProtocol, 1, 4);
            this.tableLayoutPanel1.Controls.Add(this.cbxHttpListenerProtocol, 1, 3);
            this.tableLayoutPanel1.Controls.Add(this.lblAccessUri, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.lblDaldevelGatewayListeners, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.lblHttpListener, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.lblTcpListener, 0, 4);
            this.tableLayoutPanel1.Controls.Add(this.lblCertificateConfiguration, 0, 5);
            this.tableLayoutPanel1.Controls.Add(this.rbCustomCertificate, 0, 6);
            this.tableLayoutPanel1.Controls.Add(this.lblCertificateFile, 0, 7);
            this.tableLayoutPanel1.Controls.Add(this.lblCertificatePassword2, 0, 8);
            this.tableLayoutPanel1.Controls.Add(this.lblPrivateKeyFile, 0, 9);
            this.tableLayoutPanel1.Controls.Add(this.txtCertificateFilePath, 1, 7);
            this.tableLayoutPanel1.Controls.Add(this.txtCertificatePrivateKeyFilePath, 1, 9);
            this.tableLayoutPanel1.Controls.Add(this.seExternalUrlPort, 3, 1);
            this.tableLayoutPanel1.Controls.Add(this.seHttpListenerPort, 3, 3);
            this.tableLayoutPanel1.Controls.Add(this.seTcpListenerPort, 3, 4);
            this.tableLayoutPanel1.Controls.Add(this.cbxExternalUrlProtocol, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.txtExternalUrlHost, 2, 1);
            this.tableLayoutPanel1.Controls.Add(this.txtHttpListenerHost, 2, 3);
            this.tableLayoutPanel1.Controls.Add(this.txtTcpListenerHost, 2, 4);
            this.tableLayoutPanel1.Controls.Add(this.txtCertificatePassword, 1, 8);
            this.tableLayoutPanel1.Controls.Add(this.rbWindowsStoreCertificate, 0, 10);
            this.tableLayoutPanel1.Controls.Add(this.lblCertificateSubjectName, 0, 11);
            this.tableLayoutPanel1.Controls.Add(this.txtWindowsStoreCertificateSubjectName, 1, 11);
            this.tableLayoutPanel1.Controls.Add(this.butSelectCertificate, 3, 11);
            this.tableLayoutPanel1.Controls.Add(this.lblCertificateStoreName, 0, 12);
            this.tableLayoutPanel1.Controls.Add(this.txtWindowsStoreCertificateStoreName, 1, 12);
            this.tableLayoutPanel1.Controls.Add(this.lblCertificateStoreLocation, 0, 13);
            this.tableLayoutPanel1.Controls.Add(this.txtWindowsStoreCertificateStoreLocation, 1, 13);
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel2, 0, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.Padding = new System.Windows.Forms.Padding(12);
            this.tableLayoutPanel1.RowCount = 17;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 53F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 46F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 46F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 46F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.Size = new System.Drawing.Size(705, 556);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // lblRecordingStoragePath
            // 
            this.lblRecordingStoragePath.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblRecordingStoragePath.Location = new System.Drawing.Point(15, 492);
            this.lblRecordingStoragePath.Name = "lblRecordingStoragePath";
            this.lblRecordingStoragePath.Size = new System.Drawing.Size(163, 20);
            this.lblRecordingStoragePath.TabIndex = 31;
            this.lblRecordingStoragePath.Text = "Recording storage path";
            // 
            // lblOtherConfiguration
            // 
            this.lblOtherConfiguration.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.tableLayoutPanel1.SetColumnSpan(this.lblOtherConfiguration, 4);
            this.lblOtherConfiguration.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.lblOtherConfiguration.LineColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
            this.lblOtherConfiguration.LineVisible = true;
            this.lblOtherConfiguration.Location = new System.Drawing.Point(15, 471);
            this.lblOtherConfiguration.Name = "lblOtherConfiguration";
            this.lblOtherConfiguration.Size = new System.Drawing.Size(675, 15);
            this.lblOtherConfiguration.TabIndex = 30;
            this.lblOtherConfiguration.Text = "Other Configuration";
            // 
            // txtRecordingPath
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.txtRecordingPath, 3);
            this.txtRecordingPath.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtRecordingPath.Location = new System.Drawing.Point(184, 492);
            this.txtRecordingPath.Name = "txtRecordingPath";
            this.txtRecordingPath.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.txtRecordingPath.Size = new System.Drawing.Size(506, 20);
            this.txtRecordingPath.TabIndex = 29;
            this.txtRecordingPath.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.TxtRecordingPath_ButtonClick);
            this.txtRecordingPath.EditValueChanged += new System.EventHandler(this.ControlEdit_EditValueChanged);
            // 
            // cbxTcpListenerProtocol
            // 
            this.cbxTcpListenerProtocol.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cbxTcpListenerProtocol.EditValue = "tcp";
            this.cbxTcpListenerProtocol.Enabled = false;
            this.cbxTcpListenerProtocol.Location = new System.Drawing.Point(184, 166);
            this.cbxTcpListenerProtocol.Name = "cbxTcpListenerProtocol";
            this.cbxTcpListenerProtocol.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbxTcpListenerProtocol.Properties.Items.AddRange(new object[] {
            "tcp"});
            this.cbxTcpListenerProtocol.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cbxTcpListenerProtocol.Size = new System.Drawing.Size(111, 20);
            this.cbxTcpListenerProtocol.TabIndex = 24;
            this.cbxTcpListenerProtocol.EditValueChanged += new System.EventHandler(this.ControlEdit_EditValueChanged);
            // 
            // cbxHttpListenerProtocol
            // 
            this.cbxHttpListenerProtocol.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cbxHttpListenerProtocol.EditValue = "https";
            this.cbxHttpListenerProtocol.Location = new System.Drawing.Point(184, 140);
            this.cbxHttpListenerProtocol.Name = "cbxHttpListenerProtocol";
            this.cbxHttpListenerProtocol.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbxHttpListenerProtocol.Properties.Items.AddRange(new object[] {
            "https",
            "http"});
            this.cbxHttpListenerProtocol.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cbxHttpListenerProtocol.Size = new System.Drawing.Size(111, 20);
            this.cbxHttpListenerProtocol.TabIndex = 3;
            this.cbxHttpListenerProtocol.EditValueChanged += new System.EventHandler(this.CbxHttpListenerProtocol_EditValueChanged);
            // 
            // lblAccessUri
            // 
            this.lblAccessUri.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblAccessUri.Location = new System.Drawing.Point(15, 68);
            this.lblAccessUri.Name = "lblAccessUri";
            this.lblAccessUri.Size = new System.Drawing.Size(163, 20);
            this.lblAccessUri.TabIndex = 0;
            this.lblAccessUri.Text = "Access URI";
            // 
            // lblDaldevelGatewayListeners
            // 
            this.lblDaldevelGatewayListeners.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.tableLayoutPanel1.SetColumnSpan(this.lblDaldevelGatewayListeners, 4);
            this.lblDaldevelGatewayListeners.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.lblDaldevelGatewayListeners.LineColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
            this.lblDaldevelGatewayListeners.LineVisible = true;
            this.lblDaldevelGatewayListeners.Location = new System.Drawing.Point(15, 119);
            this.lblDaldevelGatewayListeners.Name = "lblDaldevelGatewayListeners";
            this.lblDaldevelGatewayListeners.Size = new System.Drawing.Size(675, 15);
            this.lblDaldevelGatewayListeners.TabIndex = 1;
            this.lblDaldevelGatewayListeners.Text = "Daldevel Gateway Listeners";
            // 
            // lblHttpListener
            // 
            this.lblHttpListener.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblHttpListener.Location = new System.Drawing.Point(15, 140);
            this.lblHttpListener.Name = "lblHttpListener";
            this.lblHttpListener.Size = new System.Drawing.Size(163, 20);
            this.lblHttpListener.TabIndex = 2;
            this.lblHttpListener.Text = "HTTP listener";
            // 
            // lblTcpListener
            // 
            this.lblTcpListener.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblTcpListener.Location = new System.Drawing.Point(15, 166);
            this.lblTcpListener.Name = "lblTcpListener";
            this.lblTcpListener.Size = new System.Drawing.Size(163, 20);
            this.lblTcpListener.TabIndex = 3;
            this.lblTcpListener.Text = "TCP listener";
            // 
            // lblCertificateConfiguration
            // 
            this.lblCertificateConfiguration.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.tableLayoutPanel1.SetColumnSpan(this.lblCertificateConfiguration, 4);
            this.lblCertificateConfiguration.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.lblCertificateConfiguration.LineColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
            this.lblCertificateConfiguration.LineVisible = true;
            this.lblCertificateConfiguration.Location = new System.Drawing.Point(15, 217);
            this.lblCertificateConfiguration.Name = "lblCertificateConfiguration";
            this.lblCertificateConfiguration.Size = new System.Drawing.Size(675, 15);
            this.lblCertificateConfiguration.TabIndex = 4;
            this.lblCertificateConfiguration.Text = "Certificate configuration";
            // 
            // rbCustomCertificate
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.rbCustomCertificate, 4);
            this.rbCustomCertificate.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rbCustomCertificate.EditValue = true;
            this.rbCustomCertificate.Location = new System.Drawing.Point(15, 238);
            this.rbCustomCertificate.Name = "rbCustomCertificate";
            this.rbCustomCertificate.Properties.Caption = "Custom certificate";
            this.rbCustomCertificate.Properties.CheckBoxOptions.Style = DevExpress.XtraEditors.Controls.CheckBoxStyle.CheckBox;
            this.rbCustomCertificate.Properties.RadioGroupIndex = 1;
            this.rbCustomCertificate.Size = new System.Drawing.Size(675, 20);
            this.rbCustomCertificate.TabIndex = 32;
            this.rbCustomCertificate.CheckedChanged += new System.EventHandler(this.RbCertificateType_EditValueChanged);
            // 
            // lblCertificateFile
            // 
            this.lblCertificateFile.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblCertificateFile.Location = new System.Drawing.Point(15, 264);
            this.lblCertificateFile.Name = "lblCertificateFile";
            this.lblCertificateFile.Size = new System.Drawing.Size(163, 20);
            this.lblCertificateFile.TabIndex = 5;
            this.lblCertificateFile.Text = "Certificate file";
            // 
            // lblCertificatePassword2
            // 
            this.lblCertificatePassword2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblCertificatePassword2.Location = new System.Drawing.Point(15, 290);
            this.lblCertificatePassword2.Name = "lblCertificatePassword2";
            this.lblCertificatePassword2.Size = new System.Drawing.Size(163, 20);
            this.lblCertificatePassword2.TabIndex = 6;
            this.lblCertificatePassword2.Text = "Certificate password";
            // 
            // lblPrivateKeyFile
            // 
            this.lblPrivateKeyFile.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblPrivateKeyFile.Location = new System.Drawing.Point(15, 316);
            this.lblPrivateKeyFile.Name = "lblPrivateKeyFile";
            this.lblPrivateKeyFile.Size = new System.Drawing.Size(163, 20);
            this.lblPrivateKeyFile.TabIndex = 7;
            this.lblPrivateKeyFile.Text = "Private key file";
            // 
            // txtCertificateFilePath
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.txtCertificateFilePath, 3);
            this.txtCertificateFilePath.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtCertificateFilePath.Location = new System.Drawing.Point(184, 264);
            this.txtCertificateFilePath.Name = "txtCertificateFilePath";
            this.txtCertificateFilePath.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.txtCertificateFilePath.Size = new System.Drawing.Size(506, 20);
            this.txtCertificateFilePath.TabIndex = 6;
            this.txtCertificateFilePath.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.TxtCertificateFilePath_ButtonClick);
            this.txtCertificateFilePath.EditValueChanged += new System.EventHandler(this.TxtCertificateFilePath_EditValueChanged);
            // 
            // txtCertificatePrivateKeyFilePath
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.txtCertificatePrivateKeyFilePath, 3);
            this.txtCertificatePrivateKeyFilePath.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtCertificatePrivateKeyFilePath.Location = new System.Drawing.Point(184, 316);
            this.txtCertificatePrivateKeyFilePath.Name = "txtCertificatePrivateKeyFilePath";
            this.txtCertificatePrivateKeyFilePath.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.txtCertificatePrivateKeyFilePath.Size = new System.Drawing.Size(506, 20);
            this.txtCertificatePrivateKeyFilePath.TabIndex = 8;
            this.txtCertificatePrivateKeyFilePath.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.TxtCertificatePrivateKeyFilePath_ButtonClick);
            this.txtCertificatePrivateKeyFilePath.EditValueChanged += new System.EventHandler(this.ControlEdit_EditValueChanged);
            // 
            // seExternalUrlPort
            // 
            this.seExternalUrlPort.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.seExternalUrlPort.Location = new System.Drawing.Point(579, 68);
            this.seExternalUrlPort.Name = "seExternalUrlPort";
            this.seExternalUrlPort.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.seExternalUrlPort.Properties.MaskSettings.Set("mask", "D0");
            this.seExternalUrlPort.Properties.MaxValue = new decimal(new int[] {
            65536,
            0,
            0,
            0});
            this.seExternalUrlPort.Size = new System.Drawing.Size(109, 20);
            this.seExternalUrlPort.TabIndex = 2;
            this.seExternalUrlPort.EditValueChanged += new System.EventHandler(this.ControlEdit_EditValueChanged);
            // 
            // seHttpListenerPort
            // 
            this.seHttpListenerPort.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.seHttpListenerPort.Location = new System.Drawing.Point(579, 140);
            this.seHttpListenerPort.Name = "seHttpListenerPort";
            this.seHttpListenerPort.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.seHttpListenerPort.Properties.MaskSettings.Set("mask", "D0");
            this.seHttpListenerPort.Properties.MaxValue = new decimal(new int[] {
            65536,
            0,
            0,
            0});
            this.seHttpListenerPort.Size = new System.Drawing.Size(109, 20);
            this.seHttpListenerPort.TabIndex = 4;
            this.seHttpListenerPort.EditValueChanged += new System.EventHandler(this.ControlEdit_EditValueChanged);
            // 
            // seTcpListenerPort
            // 
            this.seTcpListenerPort.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.seTcpListenerPort.Location = new System.Drawing.Point(579, 166);
            this.seTcpListenerPort.Name = "seTcpListenerPort";
            this.seTcpListenerPort.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.seTcpListenerPort.Properties.MaskSettings.Set("mask", "D0");
            this.seTcpListenerPort.Properties.MaxValue = new decimal(new int[] {
            65536,
            0,
            0,
            0});
            this.seTcpListenerPort.Size = new System.Drawing.Size(109, 20);
            this.seTcpListenerPort.TabIndex = 5;
            this.seTcpListenerPort.EditValueChanged += new System.EventHandler(this.ControlEdit_EditValueChanged);
            // 
            // cbxExternalUrlProtocol
            // 
            this.cbxExternalUrlProtocol.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cbxExternalUrlProtocol.EditValue = "https";
            this.cbxExternalUrlProtocol.Location = new System.Drawing.Point(184, 68);
            this.cbxExternalUrlProtocol.Name = "cbxExternalUrlProtocol";
            this.cbxExternalUrlProtocol.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbxExternalUrlProtocol.Properties.Items.AddRange(new object[] {
            "https",
            "http"});
            this.cbxExternalUrlProtocol.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cbxExternalUrlProtocol.Size = new System.Drawing.Size(111, 20);
            this.cbxExternalUrlProtocol.TabIndex = 0;
            this.cbxExternalUrlProtocol.EditValueChanged += new System.EventHandler(this.CbxExternalUrlProtocol_EditValueChanged);
            // 
            // txtExternalUrlHost
            // 
            this.txtExternalUrlHost.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtExternalUrlHost.Location = new System.Drawing.Point(301, 68);
            this.txtExternalUrlHost.Name = "txtExternalUrlHost";
            this.txtExternalUrlHost.Size = new System.Drawing.Size(272, 20);
            this.txtExternalUrlHost.TabIndex = 1;
            this.txtExternalUrlHost.EditValueChanged += new System.EventHandler(this.ControlEdit_EditValueChanged);
            // 
            // txtHttpListenerHost
            // 
            this.txtHttpListenerHost.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtHttpListenerHost.EditValue = "0.0.0.0";
            this.txtHttpListenerHost.Enabled = false;
            this.txtHttpListenerHost.Location = new System.Drawing.Point(301, 140);
            this.txtHttpListenerHost.Name = "txtHttpListenerHost";
            this.txtHttpListenerHost.Size = new System.Drawing.Size(272, 20);
            this.txtHttpListenerHost.TabIndex = 26;
            this.txtHttpListenerHost.EditValueChanged += new System.EventHandler(this.ControlEdit_EditValueChanged);
            // 
            // txtTcpListenerHost
            // 
            this.txtTcpListenerHost.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtTcpListenerHost.EditValue = "0.0.0.0";
            this.txtTcpListenerHost.Enabled = false;
            this.txtTcpListenerHost.Location = new System.Drawing.Point(301, 166);
            this.txtTcpListenerHost.Name = "txtTcpListenerHost";
            this.txtTcpListenerHost.Size = new System.Drawing.Size(272, 20);
            this.txtTcpListenerHost.TabIndex = 27;
            this.txtTcpListenerHost.EditValueChanged += new System.EventHandler(this.ControlEdit_EditValueChanged);
            // 
            // txtCertificatePassword
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.txtCertificatePassword, 3);
            this.txtCertificatePassword.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtCertificatePassword.Location = new System.Drawing.Point(184, 290);
            this.txtCertificatePassword.Name = "txtCertificatePassword";
            this.txtCertificatePassword.Properties.UseSystemPasswordChar = true;
            this.txtCertificatePassword.Size = new System.Drawing.Size(506, 20);
            this.txtCertificatePassword.TabIndex = 7;
            this.txtCertificatePassword.EditValueChanged += new System.EventHandler(this.ControlEdit_EditValueChanged);
            // 
            // rbWindowsStoreCertificate
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.rbWindowsStoreCertificate, 4);
            this.rbWindowsStoreCertificate.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rbWindowsStoreCertificate.Location = new System.Drawing.Point(15, 342);
            this.rbWindowsStoreCertificate.Name = "rbWindowsStoreCertificate";
            this.rbWindowsStoreCertificate.Properties.Caption = "Windows Store certificate";
            this.rbWindowsStoreCertificate.Properties.CheckBoxOptions.Style = DevExpress.XtraEditors.Controls.CheckBoxStyle.CheckBox;
            this.rbWindowsStoreCertificate.Properties.RadioGroupIndex = 1;
            this.rbWindowsStoreCertificate.Size = new System.Drawing.Size(675, 20);
            this.rbWindowsStoreCertificate.TabIndex = 33;
            this.rbWindowsStoreCertificate.TabStop = false;
            this.rbWindowsStoreCertificate.CheckedChanged += new System.EventHandler(this.RbCertificateType_EditValueChanged);
            // 
            // lblCertificateSubjectName
            // 
            this.lblCertificateSubjectName.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.lblCertificateSubjectName.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblCertificateSubjectName.Location = new System.Drawing.Point(15, 368);
            this.lblCertificateSubjectName.Name = "lblCertificateSubjectName";
            this.lblCertificateSubjectName.Size = new System.Drawing.Size(163, 20);
            this.lblCertificateSubjectName.TabIndex = 34;
            this.lblCertificateSubjectName.Text = "Certificate subject name";
            // 
            // txtWindowsStoreCertificateSubjectName
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.txtWindowsStoreCertificateSubjectName, 2);
            this.txtWindowsStoreCertificateSubjectName.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtWindowsStoreCertificateSubjectName.Enabled = false;
            this.txtWindowsStoreCertificateSubjectName.Location = new System.Drawing.Point(184, 368);
            this.txtWindowsStoreCertificateSubjectName.Name = "txtWindowsStoreCertificateSubjectName";
            this.txtWindowsStoreCertificateSubjectName.Size = new System.Drawing.Size(389, 20);
            this.txtWindowsStoreCertificateSubjectName.TabIndex = 35;
            this.txtWindowsStoreCertificateSubjectName.EditValueChanged += new System.EventHandler(this.ControlEdit_EditValueChanged);
            // 
            // butSelectCertificate
            // 
            this.butSelectCertificate.Dock = System.Windows.Forms.DockStyle.Fill;
            this.butSelectCertificate.Location = new System.Drawing.Point(579, 368);
            this.butSelectCertificate.Name = "butSelectCertificate";
            this.butSelectCertificate.Size = new System.Drawing.Size(111, 20);
            this.butSelectCertificate.TabIndex = 36;
            this.butSelectCertificate.Text = "Select certificate...";
            this.butSelectCertificate.Click += new System.EventHandler(this.ButSelectCertificate_Click);
            // 
            // lblCertificateStoreName
            // 
            this.lblCertificateStoreName.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.lblCertificateStoreName.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblCertificateStoreName.Location = new System.Drawing.Point(15, 394);
            this.lblCertificateStoreName.Name = "lblCertificateStoreName";
            this.lblCertificateStoreName.Size = new System.Drawing.Size(163, 20);
            this.lblCertificateStoreName.TabIndex = 36;
            this.lblCertificateStoreName.Text = "Certificate store name";
            // 
            // txtWindowsStoreCertificateStoreName
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.txtWindowsStoreCertificateStoreName, 2);
            this.txtWindowsStoreCertificateStoreName.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtWindowsStoreCertificateStoreName.Enabled = false;
            this.txtWindowsStoreCertificateStoreName.Location = new System.Drawing.Point(184, 394);
            this.txtWindowsStoreCertificateStoreName.Name = "txtWindowsStoreCertificateStoreName";
            this.txtWindowsStoreCertificateStoreName.Size = new System.Drawing.Size(389, 20);
            this.txtWindowsStoreCertificateStoreName.TabIndex = 37;
            // 
            // lblCertificateStoreLocation
            // 
            this.lblCertificateStoreLocation.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.lblCertificateStoreLocation.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblCertificateStoreLocation.Location = new System.Drawing.Point(15, 420);
            this.lblCertificateStoreLocation.Name = "lblCertificateStoreLocation";
            this.lblCertificateStoreLocation.Size = new System.Drawing.Size(163, 20);
            this.lblCertificateStoreLocation.TabIndex = 38;
            this.lblCertificateStoreLocation.Text = "Certificate store location";
            // 
            // txtWindowsStoreCertificateStoreLocation
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.txtWindowsStoreCertificateStoreLocation, 2);
            this.txtWindowsStoreCertificateStoreLocation.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtWindowsStoreCertificateStoreLocation.Enabled = false;
            this.txtWindowsStoreCertificateStoreLocation.Location = new System.Drawing.Point(184, 420);
            this.txtWindowsStoreCertificateStoreLocation.Name = "txtWindowsStoreCertificateStoreLocation";
            this.txtWindowsStoreCertificateStoreLocation.Size = new System.Drawing.Size(389, 20);
            this.txtWindowsStoreCertificateStoreLocation.TabIndex = 39;
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.ColumnCount = 2;
            this.tableLayoutPanel1.SetColumnSpan(this.tableLayoutPanel2, 4);
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 54F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel2.Controls.Add(this.imgInformation, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.lblDaldevelGatewayDocumentation, 1, 0);
            this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel2.Location = new System.Drawing.Point(15, 15);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 1;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel2.Size = new System.Drawing.Size(675, 47);
            this.tableLayoutPanel2.TabIndex = 28;
            // 
            // imgInformation
            // 
            this.imgInformation.Dock = System.Windows.Forms.DockStyle.Left;
            this.imgInformation.Location = new System.Drawing.Point(3, 3);
            this.imgInformation.Name = "imgInformation";
            this.imgInformation.Size = new System.Drawing.Size(42, 41);
            this.imgInformation.TabIndex = 145;
            this.imgInformation.TabStop = false;
            // 
            // lblDaldevelGatewayDocumentation
            // 
            this.lblDaldevelGatewayDocumentation.Appearance.LinkColor = System.Drawing.Color.Blue;
            this.lblDaldevelGatewayDocumentation.Appearance.Options.UseLinkColor = true;
            this.lblDaldevelGatewayDocumentation.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.lblDaldevelGatewayDocumentation.Location = new System.Drawing.Point(57, 3);
            this.lblDaldevelGatewayDocumentation.Name = "lblDaldevelGatewayDocumentation";
            this.lblDaldevelGatewayDocumentation.Size = new System.Drawing.Size(617, 13);
            this.lblDaldevelGatewayDocumentation.TabIndex = 146;
            this.lblDaldevelGatewayDocumentation.Text = "Daldevel Gateway can be deployed in many different ways, please refer to the <h" +
    "ref=https://redirection.example/gateway-configuration>documentation</h" +
    "ref> for more details";
            this.lblDaldevelGatewayDocumentation.HyperlinkClick += new DevExpress.Utils.HyperlinkClickEventHandler(this.lblDaldevelGatewayDocumentation_HyperlinkClick);
            // 
            // ofdCertificateFile
            // 
            this.ofdCertificateFile.Filter = "PFX Files (*.pfx;*.p12)|*.pfx;*.p12|Certificate Files (*.pem;*.crt)|*.pem;*.crt";
            // 
            // ofdCertificatePrivateKeyFile
            // 
            this.ofdCertificatePrivateKeyFile.Filter = "Private Key Files (*.key)|*.key";
            // 
            // UCListenersConfigurationGatewayInstall
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "UCListenersConfigurationGatewayInstall";
            this.Size = new System.Drawing.Size(705, 556);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtRecordingPath.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbxTcpListenerProtocol.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbxHttpListenerProtocol.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbCustomCertificate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCertificateFilePath.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCertificatePrivateKeyFilePath.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.seExternalUrlPort.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.seHttpListenerPort.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.seTcpListenerPort.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbxExternalUrlProtocol.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtExternalUrlHost.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtHttpListenerHost.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTcpListenerHost.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCertificatePassword.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbWindowsStoreCertificate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtWindowsStoreCertificateSubjectName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtWindowsStoreCertificateStoreName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtWindowsStoreCertificateStoreLocation.Properties)).EndInit();
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imgInformation)).EndInit();
            this.ResumeLayout(false);

    }
    #endregion
}
