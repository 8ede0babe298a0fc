/*
 * Edits gateway settings in a dialog. The constructor loads an InstallDaldevelGatewayArguments
 * object into the listener, certificate, provisioner key and recording path controls. Later
 * control changes write the controls back into that same object. Loading fills the listeners, then
 * the provisioner key, then the recording path, and only then sets initialSetupDone, so change
 * events raised while filling cannot overwrite loaded values. Each change also reruns CanDoAction
 * to enable or disable the OK button, and GetConsoleCommand passes the updated object to the
 * command factory.
 */
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using SOLROTIA.Console.Common.Business.Argument.DaldevelGateway;
using SOLROTIA.Console.Common.Business.Helper;
using SOLROTIA.Console.Common.Utils;
using SOLROTIA.Console.UI.Controls;
using SOLROTIA.Console.UI.Enums;
using SOLROTIA.Console.UI.Form.Base;
using SOLROTIA.Console.UI.Models;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Security.Cryptography.X509Certificates;
using System.Windows.Forms;
using GatewayCertificateSource = SOLROTIA.Console.Common.Business.GatewayCertificateSource;

namespace SOLROTIA.Console.UI.Form.DaldevelGateway;

public class FrmDaldevelGatewayEdit : FrmBaseCommandDialog
{
	/// <summary>
	/// PEM key converted to base64 once in the constructor, or null when no key was given.
	/// UpdateParameters writes it back only while the BRAROVAN option is checked.
	/// </summary>
	private readonly string gatewayPublicKeyBase64;

	/// <summary>
	/// Set only by browsing for a certificate file or picking a store certificate. Until then
	/// UpdateParameters sends the certificate source and every certificate field as null, even when
	/// HTTPS is on.
	/// </summary>
	private bool certificateHasChanged;

	/// <summary>
	/// False while SetParameters fills the controls. CallDataChanged checks it so that events fired
	/// during loading do not run UpdateParameters.
	/// </summary>
	private bool initialSetupDone;

	/// <summary>
	/// Same object the caller passed in. It is changed in place on every synced edit, and it is
	/// what GetConsoleCommand sends.
	/// </summary>
	private InstallDaldevelGatewayArguments parameters;

	/// <summary>
	/// Set only by the public key browse button. Because the path editor has text editing disabled,
	/// browsing is the only way to change that path.
	/// </summary>
	private bool provisionerFileHasChanged;

	private IContainer components;

	private OpenFileDialog ofdCertificateFile;

	private OpenFileDialog ofdCertificatePrivateKeyFile;

	private OpenFileDialog ofdPublicKey;

	private TableLayoutPanel tableLayoutPanel1;

	private LabelControl lblPrivateKeyFile;

	private LabelControl lblAccessUri;

	private LabelControl lblCertificatePassword;

	private LineLabelControl lblDaldevelGatewayListeners;

	private LabelControl lblCertificateFile;

	private LabelControl lblHttpListener;

	private LineLabelControl lblCertificateConfiguration;

	private LabelControl lblTcpListener;

	private ComboBoxEdit cbxExternalUrlProtocol;

	private ComboBoxEdit cbxHttpListenerProtocol;

	private ComboBoxEdit cbxTcpListenerProtocol;

	private SpinEdit seExternalUrlPort;

	private SpinEdit seHttpListenerPort;

	private SpinEdit seTcpListenerPort;

	private TextEdit txtExternalUrlHost;

	private TextEdit txtHttpListenerHost;

	private TextEdit txtTcpListenerHost;

	private ButtonEdit txtCertificateFilePath;

	private TextEdit txtCertificatePassword;

	private ButtonEdit txtCertificatePrivateKeyFilePath;

	private LineLabelControl lblProvisionerPublicKey;

	private RadioButton rbUsePublicKeyFromBrarovan;

	private RadioButton rbFromFile;

	private ButtonEdit txtPublicKeyFilePath;

	private ButtonEdit txtRecordingPath;

	private LineLabelControl lblOtherConfiguration;

	private LabelControl lblRecordingStoragePath;

	private FolderBrowserDialog fbRecordingPath;

	private CheckEdit rbCustomCertificate;

	private CheckEdit rbWindowsStoreCertificate;

	private LabelControl lblCertificateSubjectName;

	private TextEdit txtWindowsStoreCertificateSubjectName;

	private SimpleButton butSelectCertificate;

	private LabelControl lblCertificateStoreName;

	private TextEdit txtWindowsStoreCertificateStoreName;

	private LabelControl lblCertificateStoreLocation;

	private TextEdit txtWindowsStoreCertificateStoreLocation;

	public string ExternalUrl
	{
		get
		{
			string result = null;
			if (!string.IsNullOrWhiteSpace(txtExternalUrlHost.Text))
			{
				result = cbxExternalUrlProtocol.Text + "://" + txtExternalUrlHost.Text + ":" + seExternalUrlPort.Value;
			}
			return result;
		}
	}

	public FrmDaldevelGatewayEdit(InstallDaldevelGatewayArguments parameters, string brarovanGatewaypublicKey, string instanceName)
	{
		// Uses controls that InitializeComponent creates, so OnInitializingComponent must already
		// have run before this body.
		rbUsePublicKeyFromBrarovan.Text = string.Format(Daldevel.RemoteDesktopManager.Properties.UIResources.lblUsePublicKeyFromBrarovanInstanceX, instanceName);
		this.parameters = parameters;
		gatewayPublicKeyBase64 = ((!string.IsNullOrEmpty(brarovanGatewaypublicKey)) ? RsaKeyHelper.PemtoBase64Format(brarovanGatewaypublicKey, "PUBLIC KEY") : null);
		// Replaces any incoming key with the converted BRAROVAN key, or with null when none was
		// passed. SetProvisionerParameters therefore offers the BRAROVAN option only when this dialog
		// received a key.
		this.parameters.GatewayProvisionerPublicKeyBase64 = gatewayPublicKeyBase64;
		SetParameters(parameters);
	}

	/// <summary>
	/// Reads parameters as the last UpdateParameters run left them.
	/// </summary>
	protected override IConsoleCommand GetConsoleCommand()
	{
		return ConsoleCommandFactory.Get(CLICommand.DaldevelGatewayEdit, parameters);
	}

	protected override void OnInitializingComponent()
	{
		base.OnInitializingComponent();
		InitializeComponent();
		HeaderText = Daldevel.RemoteDesktopManager.Properties.StaticResources.DaldevelGateway;
		HeaderLogo = Daldevel.RemoteDesktopManager.Managers.ImageResources.GetSvgLargeImage("DaldevelGateway");
	}

	/// <summary>
	/// A blank path is accepted. Otherwise only a fully qualified path passes, so "C:\rec" passes
	/// and "rec" fails.
	/// </summary>
	protected bool ValidateRecordingFolder()
	{
		if (string.IsNullOrWhiteSpace(txtRecordingPath.Text))
		{
			return true;
		}
		return System.IO.Path.IsPathFullyQualified(txtRecordingPath.Text);
	}

	/// <summary>
	/// Returns with nothing changed if the picker is cancelled or yields no store, and leaves the
	/// fields as they were if no certificate is found in the store. Otherwise it fills the
	/// read-only subject, store name and location boxes and marks the certificate as changed.
	/// </summary>
	private void ButSelectCertificate_Click(object sender, EventArgs e)
	{
		using (FrmSelectCertificateStore frmSelectCertificateStore = new FrmSelectCertificateStore())
		{
			if (frmSelectCertificateStore.ShowDialog(this) != DialogResult.OK || frmSelectCertificateStore.CertificateStore == null)
			{
				return;
			}
			X509Certificate2 certificateFromStore = WindowsCertificateStoreUtils.GetCertificateFromStore(frmSelectCertificateStore.CertificateStore);
			if (certificateFromStore != null)
			{
				txtWindowsStoreCertificateSubjectName.Text = WindowsCertificateStoreUtils.GetCommonNameFromCertificate(certificateFromStore);
				txtWindowsStoreCertificateStoreName.Text = frmSelectCertificateStore.CertificateStore.Name;
				txtWindowsStoreCertificateStoreLocation.Text = frmSelectCertificateStore.CertificateStore.Location.ToString();
				certificateHasChanged = true;
				CallDataChanged();
			}
		}
	}

	/// <summary>
	/// Central change hook. It syncs the controls into parameters only after the initial load, then
	/// recomputes whether OK is enabled.
	/// </summary>
	private void CallDataChanged()
	{
		if (initialSetupDone)
		{
			UpdateParameters();
		}
		butOk.Enabled = CanDoAction();
	}

	/// <summary>
	/// Called once, at the end of SetParameters. This first sync runs with both change flags false,
	/// so certificate fields and any loaded provisioner file path go out as null.
	/// </summary>
	private void CallDataChanged(bool initialSetupDone)
	{
		this.initialSetupDone = initialSetupDone;
		CallDataChanged();
	}

	/// <summary>
	/// Uses the non-short-circuit &amp; so that every check runs. The certificate is checked only
	/// when the HTTP listener uses https, and the key choice needs either the BRAROVAN option or a
	/// non-blank file path.
	/// </summary>
	private bool CanDoAction()
	{
		bool flag = ExternalUrl != null;
		if (DaldevelGatewayHelper.IsProtocolHttps(cbxHttpListenerProtocol.Text))
		{
			flag &= ValidateCertificateData();
		}
		flag &= rbUsePublicKeyFromBrarovan.Checked || (rbFromFile.Checked && !string.IsNullOrWhiteSpace(txtPublicKeyFilePath.Text));
		return flag & ValidateRecordingFolder();
	}

	/// <summary>
	/// Resets the port before fixing the listener protocol, so the CallDataChanged that follows
	/// syncs the final values.
	/// </summary>
	private void CbxExternalUrlProtocol_EditValueChanged(object sender, EventArgs e)
	{
		UpdateExternalUrlPort();
		UpdateHttpListenerProtocol();
		CallDataChanged();
	}

	private void ControlEdit_EditValueChanged(object sender, EventArgs e)
	{
		UpdateControlsState();
		CallDataChanged();
	}

	private void SetButtonEditValue(ButtonEdit buttonEdit, string value)
	{
		buttonEdit.Text = value;
		buttonEdit.ToolTip = value;
	}

	private void SetListenersParameters()
	{
		// The port values must come after the scheme. Setting the scheme can trigger the protocol
		// handler, which resets the external port, so the parsed port assigned afterwards is the
		// one that stays.
		seHttpListenerPort.Value = parameters.GatewayHttpListenerPort;
		seTcpListenerPort.Value = parameters.GatewayTcpListenerPort;
		try
		{
			Uri uri = new Uri(parameters.GatewayExternalUrl);
			cbxExternalUrlProtocol.Text = uri.Scheme;
			txtExternalUrlHost.Text = uri.Host;
			seExternalUrlPort.Value = uri.Port;
		}
		catch
		{
			cbxExternalUrlProtocol.Text = "https";
			txtExternalUrlHost.Text = null;
			seExternalUrlPort.Text = DaldevelGatewayHelper.GetProtocolDefaultPort(cbxExternalUrlProtocol.Text);
		}
		bool gatewayListenerEnableHttps = parameters.GatewayListenerEnableHttps;
		cbxHttpListenerProtocol.Text = (gatewayListenerEnableHttps ? "https" : "http");
		// A blank source counts as Custom. Any other unknown value leaves both certificate radios
		// unchecked, so ValidateCertificateData fails until one is chosen.
		string text = parameters.GatewayCertificateSource;
		if (string.IsNullOrWhiteSpace(text))
		{
			text = GatewayCertificateSource.Custom.ToString();
		}
		bool flag = text == GatewayCertificateSource.Custom.ToString();
		bool flag2 = text == GatewayCertificateSource.WindowsStore.ToString();
		rbCustomCertificate.Checked = flag;
		rbWindowsStoreCertificate.Checked = flag2;
		if (flag)
		{
			// Stored certificate values are shown only when the listener was using HTTPS, and only
			// for the source that is selected.
			txtCertificateFilePath.Text = (gatewayListenerEnableHttps ? parameters.GatewayCertificateFilePath : null);
			txtCertificatePassword.Text = (gatewayListenerEnableHttps ? parameters.GatewayCertificatePassword : null);
			txtCertificatePrivateKeyFilePath.Text = (gatewayListenerEnableHttps ? parameters.GatewayCertificatePrivateKeyFilePath : null);
		}
		else if (flag2)
		{
			txtWindowsStoreCertificateSubjectName.Text = (gatewayListenerEnableHttps ? parameters.GatewayCertificateSubjectName : null);
			txtWindowsStoreCertificateStoreName.Text = (gatewayListenerEnableHttps ? parameters.GatewayCertificateStoreName : null);
			txtWindowsStoreCertificateStoreLocation.Text = (gatewayListenerEnableHttps ? parameters.GatewayCertificateStoreLocation : null);
		}
	}

	private void SetParameters(InstallDaldevelGatewayArguments parameters)
	{
		// Reads the field, which the constructor set to this same object just before the call. The
		// order matters: the controls are filled first, then their enabled states are set, and the
		// load finishes last.
		SetListenersParameters();
		SetProvisionerParameters();
		txtRecordingPath.Text = this.parameters.GatewayRecordingPath;
		UpdateControlsState();
		CallDataChanged(initialSetupDone: true);
	}

	private void SetProvisionerParameters()
	{
		txtPublicKeyFilePath.Text = parameters?.GatewayProvisionerPublicKeyFilePath;
		// The BRAROVAN option is shown only when the constructor received a key. It is preselected
		// unless a file path was stored. With no key, From file is forced.
		if (!string.IsNullOrEmpty(parameters?.GatewayProvisionerPublicKeyBase64))
		{
			rbUsePublicKeyFromBrarovan.Visible = true;
			bool flag = !string.IsNullOrWhiteSpace(parameters?.GatewayProvisionerPublicKeyFilePath);
			rbUsePublicKeyFromBrarovan.Checked = !flag;
			rbFromFile.Checked = flag;
		}
		else
		{
			rbUsePublicKeyFromBrarovan.Visible = false;
			rbUsePublicKeyFromBrarovan.Checked = false;
			rbFromFile.Checked = true;
		}
	}

	private void TxtCertificateFilePath_ButtonClick(object sender, ButtonPressedEventArgs e)
	{
		if (ofdCertificateFile.ShowDialog(base.ParentForm) == DialogResult.OK)
		{
			// SetButtonEditValue also puts the full path in the tooltip, because long paths are
			// cut off in the box.
			SetButtonEditValue(txtCertificateFilePath, ofdCertificateFile.FileName);
			certificateHasChanged = true;
			CallDataChanged();
		}
	}

	private void TxtCertificatePrivateKeyFilePath_ButtonClick(object sender, ButtonPressedEventArgs e)
	{
		if (ofdCertificatePrivateKeyFile.ShowDialog(base.ParentForm) == DialogResult.OK)
		{
			// Browsing for the private key does not set certificateHasChanged, so its path is sent
			// only once the certificate file or store selection has been changed.
			SetButtonEditValue(txtCertificatePrivateKeyFilePath, ofdCertificatePrivateKeyFile.FileName);
			CallDataChanged();
		}
	}

	private void TxtPublicKeyFilePath_ButtonClick(object sender, ButtonPressedEventArgs e)
	{
		if (ofdPublicKey.ShowDialog(base.ParentForm) == DialogResult.OK)
		{
			SetButtonEditValue(txtPublicKeyFilePath, ofdPublicKey.FileName);
			provisionerFileHasChanged = true;
			CallDataChanged();
		}
	}

	private void TxtRecordingPath_ButtonClick(object sender, ButtonPressedEventArgs e)
	{
		if (fbRecordingPath.ShowDialog(base.ParentForm) == DialogResult.OK)
		{
			SetButtonEditValue(txtRecordingPath, fbRecordingPath.SelectedPath);
			CallDataChanged();
		}
	}

	private void UpdateControlsState()
	{
		// With HTTPS on and Custom chosen, a path that IsPfxFile accepts enables the password and
		// disables the key file; any other path does the reverse. A blank path disables both.
		txtPublicKeyFilePath.Enabled = rbFromFile.Checked;
		bool flag = DaldevelGatewayHelper.IsProtocolHttps(cbxHttpListenerProtocol.EditValue as string);
		rbWindowsStoreCertificate.Enabled = flag;
		rbCustomCertificate.Enabled = flag;
		if (flag)
		{
			bool @checked = rbCustomCertificate.Checked;
			bool checked2 = rbWindowsStoreCertificate.Checked;
			txtCertificateFilePath.Enabled = @checked;
			if (@checked && !string.IsNullOrWhiteSpace(txtCertificateFilePath.Text))
			{
				bool flag2 = DaldevelGatewayHelper.IsPfxFile(txtCertificateFilePath.Text);
				txtCertificatePassword.Enabled = flag2;
				txtCertificatePrivateKeyFilePath.Enabled = !flag2;
			}
			else
			{
				txtCertificatePassword.Enabled = false;
				txtCertificatePrivateKeyFilePath.Enabled = false;
			}
			butSelectCertificate.Enabled = checked2;
		}
		else
		{
			txtCertificateFilePath.Enabled = false;
			txtCertificatePassword.Enabled = false;
			txtCertificatePrivateKeyFilePath.Enabled = false;
			butSelectCertificate.Enabled = false;
		}
	}

	private void UpdateExternalUrlPort()
	{
		// Every protocol change replaces any custom port with the protocol's default port.
		seExternalUrlPort.EditValue = DaldevelGatewayHelper.GetProtocolDefaultPort(cbxExternalUrlProtocol.EditValue as string);
	}

	private void UpdateHttpListenerProtocol()
	{
		// An http external URL forces the listener to http and locks the combo. Switching back to
		// https only unlocks it and keeps the current value.
		if (!DaldevelGatewayHelper.IsProtocolHttps(cbxExternalUrlProtocol.EditValue as string))
		{
			cbxHttpListenerProtocol.EditValue = "http";
			cbxHttpListenerProtocol.Enabled = false;
		}
		else
		{
			cbxHttpListenerProtocol.Enabled = true;
		}
	}

	private void UpdateParameters()
	{
		if (parameters == null)
		{
			return;
		}
		// Ports are cast from decimal; the spin editors allow 0 through 65536.
		parameters.GatewayHttpListenerPort = (int)seHttpListenerPort.Value;
		parameters.GatewayTcpListenerPort = (int)seTcpListenerPort.Value;
		parameters.GatewayExternalUrl = ExternalUrl;
		bool flag = DaldevelGatewayHelper.IsProtocolHttps(cbxHttpListenerProtocol.Text);
		parameters.GatewayListenerEnableHttps = flag;
		bool checked2 = rbCustomCertificate.Checked;
		bool checked3 = rbWindowsStoreCertificate.Checked;
		// True only when HTTPS is on and the certificate was changed in this dialog. For example,
		// after a store pick with HTTPS on, the source is WindowsStore, the subject, store name
		// and location are copied, and the file, password and key fields are null.
		bool num = flag && certificateHasChanged;
		if (num)
		{
			parameters.GatewayCertificateSource = (checked3 ? GatewayCertificateSource.WindowsStore.ToString() : GatewayCertificateSource.Custom.ToString());
		}
		else
		{
			parameters.GatewayCertificateSource = null;
		}
		parameters.GatewayCertificateFilePath = ((num && checked2) ? txtCertificateFilePath.Text : null);
		parameters.GatewayCertificatePassword = ((num && checked2) ? txtCertificatePassword.Text : null);
		parameters.GatewayCertificatePrivateKeyFilePath = ((num && checked2) ? txtCertificatePrivateKeyFilePath.Text : null);
		parameters.GatewayCertificateSubjectName = ((num && checked3) ? txtWindowsStoreCertificateSubjectName.Text : null);
		parameters.GatewayCertificateStoreName = ((num && checked3) ? txtWindowsStoreCertificateStoreName.Text : null);
		parameters.GatewayCertificateStoreLocation = ((num && checked3) ? txtWindowsStoreCertificateStoreLocation.Text : null);
		// A path loaded from parameters is sent as null. Only a file browsed in this dialog is
		// sent, and never when the BRAROVAN key is chosen.
		parameters.GatewayProvisionerPublicKeyFilePath = ((rbUsePublicKeyFromBrarovan.Checked || !provisionerFileHasChanged) ? null : txtPublicKeyFilePath.Text);
		parameters.GatewayProvisionerPublicKeyBase64 = (rbUsePublicKeyFromBrarovan.Checked ? gatewayPublicKeyBase64 : null);
		// Copied as typed, so an empty box sends an empty string rather than null.
		parameters.GatewayRecordingPath = txtRecordingPath.Text;
	}

	private bool ValidateCertificateData()
	{
		// For Custom, a blank path fails. A path that IsPfxFile accepts needs a password; any
		// other path needs a private key file. For the store option, only the subject name is
		// required. With neither option checked, validation fails.
		if (rbCustomCertificate.Checked)
		{
			string text = txtCertificateFilePath.Text;
			if (!string.IsNullOrWhiteSpace(text))
			{
				if (DaldevelGatewayHelper.IsPfxFile(text))
				{
					return !string.IsNullOrEmpty(txtCertificatePassword.Text);
				}
				return !string.IsNullOrEmpty(txtCertificatePrivateKeyFilePath.Text);
			}
		}
		else if (rbWindowsStoreCertificate.Checked)
		{
			return !string.IsNullOrWhiteSpace(txtWindowsStoreCertificateSubjectName.Text);
		}
		return false;
	}

	protected override void Dispose(bool disposing)
	{
		if (disposing && components != null)
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}

	/// <summary>
	/// Designer layout: a four-column table with https as the default protocol in both combos. Most
	/// editors route changes to ControlEdit_EditValueChanged. rbFromFile has no handler of its own
	/// and relies on the BRAROVAN radio's CheckedChanged, which fires when the pair switches. The
	/// store name and location boxes are read-only and have no change handler.
	/// </summary>
	private void InitializeComponent()
	{
		ofdCertificateFile = new OpenFileDialog();
		ofdCertificatePrivateKeyFile = new OpenFileDialog();
		ofdPublicKey = new OpenFileDialog();
		tableLayoutPanel1 = new TableLayoutPanel();
		lblRecordingStoragePath = new LabelControl();
		lblOtherConfiguration = new LineLabelControl();
		txtRecordingPath = new ButtonEdit();
		lblPrivateKeyFile = new LabelControl();
		lblAccessUri = new LabelControl();
		lblCertificatePassword = new LabelControl();
		lblDaldevelGatewayListeners = new LineLabelControl();
		lblCertificateFile = new LabelControl();
		lblHttpListener = new LabelControl();
		lblCertificateConfiguration = new LineLabelControl();
		lblTcpListener = new LabelControl();
		cbxExternalUrlProtocol = new ComboBoxEdit();
		cbxHttpListenerProtocol = new ComboBoxEdit();
		cbxTcpListenerProtocol = new ComboBoxEdit();
		seExternalUrlPort = new SpinEdit();
		seHttpListenerPort = new SpinEdit();
		seTcpListenerPort = new SpinEdit();
		txtExternalUrlHost = new TextEdit();
		txtHttpListenerHost = new TextEdit();
		txtTcpListenerHost = new TextEdit();
		rbCustomCertificate = new CheckEdit();
		txtCertificateFilePath = new ButtonEdit();
		txtCertificatePassword = new TextEdit();
		txtCertificatePrivateKeyFilePath = new ButtonEdit();
		rbWindowsStoreCertificate = new CheckEdit();
		lblCertificateSubjectName = new LabelControl();
		txtWindowsStoreCertificateSubjectName = new TextEdit();
		butSelectCertificate = new SimpleButton();
		lblCertificateStoreName = new LabelControl();
		txtWindowsStoreCertificateStoreName = new TextEdit();
		lblCertificateStoreLocation = new LabelControl();
		txtWindowsStoreCertificateStoreLocation = new TextEdit();
		lblProvisionerPublicKey = new LineLabelControl();
		rbUsePublicKeyFromBrarovan = new RadioButton();
		rbFromFile = new RadioButton();
		txtPublicKeyFilePath = new ButtonEdit();
		fbRecordingPath = new FolderBrowserDialog();
		((ISupportInitialize)panelControlFooter).BeginInit();
		tableLayoutPanel1.SuspendLayout();
		((ISupportInitialize)txtRecordingPath.Properties).BeginInit();
		((ISupportInitialize)cbxExternalUrlProtocol.Properties).BeginInit();
		((ISupportInitialize)cbxHttpListenerProtocol.Properties).BeginInit();
		((ISupportInitialize)cbxTcpListenerProtocol.Properties).BeginInit();
		((ISupportInitialize)seExternalUrlPort.Properties).BeginInit();
		((ISupportInitialize)seHttpListenerPort.Properties).BeginInit();
		((ISupportInitialize)seTcpListenerPort.Properties).BeginInit();
		((ISupportInitialize)txtExternalUrlHost.Properties).BeginInit();
		((ISupportInitialize)txtHttpListenerHost.Properties).BeginInit();
		((ISupportInitialize)txtTcpListenerHost.Properties).BeginInit();
		((ISupportInitialize)rbCustomCertificate.Properties).BeginInit();
		((ISupportInitialize)txtCertificateFilePath.Properties).BeginInit();
		((ISupportInitialize)txtCertificatePassword.Properties).BeginInit();
		((ISupportInitialize)txtCertificatePrivateKeyFilePath.Properties).BeginInit();
		((ISupportInitialize)rbWindowsStoreCertificate.Properties).BeginInit();
		((ISupportInitialize)txtWindowsStoreCertificateSubjectName.Properties).BeginInit();
		((ISupportInitialize)txtWindowsStoreCertificateStoreName.Properties).BeginInit();
		((ISupportInitialize)txtWindowsStoreCertificateStoreLocation.Properties).BeginInit();
		((ISupportInitialize)txtPublicKeyFilePath.Properties).BeginInit();
		SuspendLayout();
		panelControlFooter.Location = new Point(0, 602);
		panelControlFooter.Location = new Point(0, 594);
		panelControlFooter.Size = new Size(706, 33);
		ofdCertificateFile.Filter = "PFX Files (*.pfx;*.p12)|*.pfx;*.p12|Certificate Files (*.pem;*.crt)|*.pem;*.crt";
		ofdCertificatePrivateKeyFile.Filter = "Private Key Files (*.key)|*.key";
		ofdPublicKey.Filter = "Public Key (*.pem)|*.pem";
		tableLayoutPanel1.ColumnCount = 4;
		tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 165f));
		tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 74f));
		tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));
		tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 121f));
		tableLayoutPanel1.Controls.Add(lblRecordingStoragePath, 0, 18);
		tableLayoutPanel1.Controls.Add(lblOtherConfiguration, 0, 17);
		tableLayoutPanel1.Controls.Add(txtRecordingPath, 1, 18);
		tableLayoutPanel1.Controls.Add(lblPrivateKeyFile, 0, 9);
		tableLayoutPanel1.Controls.Add(lblAccessUri, 0, 1);
		tableLayoutPanel1.Controls.Add(lblCertificatePassword, 0, 8);
		tableLayoutPanel1.Controls.Add(lblDaldevelGatewayListeners, 0, 2);
		tableLayoutPanel1.Controls.Add(lblCertificateFile, 0, 7);
		tableLayoutPanel1.Controls.Add(lblHttpListener, 0, 3);
		tableLayoutPanel1.Controls.Add(lblCertificateConfiguration, 0, 5);
		tableLayoutPanel1.Controls.Add(lblTcpListener, 0, 4);
		tableLayoutPanel1.Controls.Add(cbxExternalUrlProtocol, 1, 1);
		tableLayoutPanel1.Controls.Add(cbxHttpListenerProtocol, 1, 3);
		tableLayoutPanel1.Controls.Add(cbxTcpListenerProtocol, 1, 4);
		tableLayoutPanel1.Controls.Add(seExternalUrlPort, 3, 1);
		tableLayoutPanel1.Controls.Add(seHttpListenerPort, 3, 3);
		tableLayoutPanel1.Controls.Add(seTcpListenerPort, 3, 4);
		tableLayoutPanel1.Controls.Add(txtExternalUrlHost, 2, 1);
		tableLayoutPanel1.Controls.Add(txtHttpListenerHost, 2, 3);
		tableLayoutPanel1.Controls.Add(txtTcpListenerHost, 2, 4);
		tableLayoutPanel1.Controls.Add(rbCustomCertificate, 0, 6);
		tableLayoutPanel1.Controls.Add(txtCertificateFilePath, 1, 7);
		tableLayoutPanel1.Controls.Add(txtCertificatePassword, 1, 8);
		tableLayoutPanel1.Controls.Add(txtCertificatePrivateKeyFilePath, 1, 9);
		tableLayoutPanel1.Controls.Add(rbWindowsStoreCertificate, 0, 10);
		tableLayoutPanel1.Controls.Add(lblCertificateSubjectName, 0, 11);
		tableLayoutPanel1.Controls.Add(txtWindowsStoreCertificateSubjectName, 1, 11);
		tableLayoutPanel1.Controls.Add(butSelectCertificate, 3, 11);
		tableLayoutPanel1.Controls.Add(lblCertificateStoreName, 0, 12);
		tableLayoutPanel1.Controls.Add(txtWindowsStoreCertificateStoreName, 1, 12);
		tableLayoutPanel1.Controls.Add(lblCertificateStoreLocation, 0, 13);
		tableLayoutPanel1.Controls.Add(txtWindowsStoreCertificateStoreLocation, 1, 13);
		tableLayoutPanel1.Controls.Add(lblProvisionerPublicKey, 0, 14);
		tableLayoutPanel1.Controls.Add(rbUsePublicKeyFromBrarovan, 0, 15);
		tableLayoutPanel1.Controls.Add(rbFromFile, 0, 16);
		tableLayoutPanel1.Controls.Add(txtPublicKeyFilePath, 1, 16);
		tableLayoutPanel1.Dock = DockStyle.Fill;
		tableLayoutPanel1.Location = new Point(0, 53);
		tableLayoutPanel1.Name = "tableLayoutPanel1";
		tableLayoutPanel1.Padding = new System.Windows.Forms.Padding(10);
		tableLayoutPanel1.RowCount = 21;
		tableLayoutPanel1.RowStyles.Add(new RowStyle());
		tableLayoutPanel1.RowStyles.Add(new RowStyle());
		tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 40f));
		tableLayoutPanel1.RowStyles.Add(new RowStyle());
		tableLayoutPanel1.RowStyles.Add(new RowStyle());
		tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 40f));
		tableLayoutPanel1.RowStyles.Add(new RowStyle());
		tableLayoutPanel1.RowStyles.Add(new RowStyle());
		tableLayoutPanel1.RowStyles.Add(new RowStyle());
		tableLayoutPanel1.RowStyles.Add(new RowStyle());
		tableLayoutPanel1.RowStyles.Add(new RowStyle());
		tableLayoutPanel1.RowStyles.Add(new RowStyle());
		tableLayoutPanel1.RowStyles.Add(new RowStyle());
		tableLayoutPanel1.RowStyles.Add(new RowStyle());
		tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 40f));
		tableLayoutPanel1.RowStyles.Add(new RowStyle());
		tableLayoutPanel1.RowStyles.Add(new RowStyle());
		tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 40f));
		tableLayoutPanel1.RowStyles.Add(new RowStyle());
		tableLayoutPanel1.RowStyles.Add(new RowStyle());
		tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 20f));
		tableLayoutPanel1.Size = new Size(706, 574);
		tableLayoutPanel1.TabIndex = 9;
		lblRecordingStoragePath.AutoSizeMode = LabelAutoSizeMode.None;
		lblRecordingStoragePath.Dock = DockStyle.Fill;
		lblRecordingStoragePath.Location = new Point(13, 508);
		lblRecordingStoragePath.Name = "lblRecordingStoragePath";
		lblRecordingStoragePath.Size = new Size(159, 20);
		lblRecordingStoragePath.TabIndex = 28;
		lblRecordingStoragePath.Text = "Recording storage path";
		lblOtherConfiguration.AutoSizeMode = LabelAutoSizeMode.None;
		tableLayoutPanel1.SetColumnSpan(lblOtherConfiguration, 4);
		lblOtherConfiguration.Dock = DockStyle.Bottom;
		lblOtherConfiguration.LineColor = Color.FromArgb(160, 160, 160);
		lblOtherConfiguration.LineVisible = true;
		lblOtherConfiguration.Location = new Point(13, 489);
		lblOtherConfiguration.Name = "lblOtherConfiguration";
		lblOtherConfiguration.Size = new Size(680, 13);
		lblOtherConfiguration.TabIndex = 27;
		lblOtherConfiguration.Text = "Other Configuration";
		tableLayoutPanel1.SetColumnSpan(txtRecordingPath, 3);
		txtRecordingPath.Dock = DockStyle.Fill;
		txtRecordingPath.Location = new Point(178, 508);
		txtRecordingPath.Name = "txtRecordingPath";
		txtRecordingPath.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton() });
		txtRecordingPath.Size = new Size(515, 20);
		txtRecordingPath.TabIndex = 26;
		txtRecordingPath.ButtonClick += TxtRecordingPath_ButtonClick;
		txtRecordingPath.EditValueChanged += ControlEdit_EditValueChanged;
		lblPrivateKeyFile.AutoSizeMode = LabelAutoSizeMode.None;
		lblPrivateKeyFile.Dock = DockStyle.Fill;
		lblPrivateKeyFile.Location = new Point(13, 249);
		lblPrivateKeyFile.Name = "lblPrivateKeyFile";
		lblPrivateKeyFile.Size = new Size(159, 20);
		lblPrivateKeyFile.TabIndex = 7;
		lblPrivateKeyFile.Text = "Private key file";
		lblAccessUri.AutoSizeMode = LabelAutoSizeMode.None;
		lblAccessUri.Dock = DockStyle.Fill;
		lblAccessUri.Location = new Point(13, 13);
		lblAccessUri.Name = "lblAccessUri";
		lblAccessUri.Size = new Size(159, 20);
		lblAccessUri.TabIndex = 0;
		lblAccessUri.Text = "Access URI";
		lblCertificatePassword.AutoSizeMode = LabelAutoSizeMode.None;
		lblCertificatePassword.Dock = DockStyle.Fill;
		lblCertificatePassword.Location = new Point(13, 223);
		lblCertificatePassword.Name = "lblCertificatePassword";
		lblCertificatePassword.Size = new Size(159, 20);
		lblCertificatePassword.TabIndex = 6;
		lblCertificatePassword.Text = "Certificate password";
		lblDaldevelGatewayListeners.AutoSizeMode = LabelAutoSizeMode.None;
		tableLayoutPanel1.SetColumnSpan(lblDaldevelGatewayListeners, 4);
		lblDaldevelGatewayListeners.Dock = DockStyle.Bottom;
		lblDaldevelGatewayListeners.LineColor = Color.FromArgb(160, 160, 160);
		lblDaldevelGatewayListeners.LineVisible = true;
		lblDaldevelGatewayListeners.Location = new Point(13, 60);
		lblDaldevelGatewayListeners.Name = "lblDaldevelGatewayListeners";
		lblDaldevelGatewayListeners.Size = new Size(680, 13);
		lblDaldevelGatewayListeners.TabIndex = 1;
		lblDaldevelGatewayListeners.Text = "Daldevel Gateway Listeners";
		lblCertificateFile.AutoSizeMode = LabelAutoSizeMode.None;
		lblCertificateFile.Dock = DockStyle.Fill;
		lblCertificateFile.Location = new Point(13, 197);
		lblCertificateFile.Name = "lblCertificateFile";
		lblCertificateFile.Size = new Size(159, 20);
		lblCertificateFile.TabIndex = 5;
		lblCertificateFile.Text = "Certificate file";
		lblHttpListener.AutoSizeMode = LabelAutoSizeMode.None;
		lblHttpListener.Dock = DockStyle.Fill;
		lblHttpListener.Location = new Point(13, 79);
		lblHttpListener.Name = "lblHttpListener";
		lblHttpListener.Size = new Size(159, 20);
		lblHttpListener.TabIndex = 2;
		lblHttpListener.Text = "HTTP listener";
		lblCertificateConfiguration.AutoSizeMode = LabelAutoSizeMode.None;
		tableLayoutPanel1.SetColumnSpan(lblCertificateConfiguration, 4);
		lblCertificateConfiguration.Dock = DockStyle.Bottom;
		lblCertificateConfiguration.LineColor = Color.FromArgb(160, 160, 160);
		lblCertificateConfiguration.LineVisible = true;
		lblCertificateConfiguration.Location = new Point(13, 152);
		lblCertificateConfiguration.Name = "lblCertificateConfiguration";
		lblCertificateConfiguration.Size = new Size(680, 13);
		lblCertificateConfiguration.TabIndex = 4;
		lblCertificateConfiguration.Text = "Certificate configuration";
		lblTcpListener.AutoSizeMode = LabelAutoSizeMode.None;
		lblTcpListener.Dock = DockStyle.Fill;
		lblTcpListener.Location = new Point(13, 105);
		lblTcpListener.Name = "lblTcpListener";
		lblTcpListener.Size = new Size(159, 20);
		lblTcpListener.TabIndex = 3;
		lblTcpListener.Text = "TCP listener";
		cbxExternalUrlProtocol.Dock = DockStyle.Fill;
		cbxExternalUrlProtocol.EditValue = "https";
		cbxExternalUrlProtocol.Location = new Point(178, 13);
		cbxExternalUrlProtocol.Name = "cbxExternalUrlProtocol";
		cbxExternalUrlProtocol.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
		cbxExternalUrlProtocol.Properties.Items.AddRange(new object[] { "https", "http" });
		cbxExternalUrlProtocol.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
		cbxExternalUrlProtocol.Size = new Size(68, 20);
		cbxExternalUrlProtocol.TabIndex = 0;
		cbxExternalUrlProtocol.EditValueChanged += CbxExternalUrlProtocol_EditValueChanged;
		cbxHttpListenerProtocol.Dock = DockStyle.Fill;
		cbxHttpListenerProtocol.EditValue = "https";
		cbxHttpListenerProtocol.Location = new Point(178, 79);
		cbxHttpListenerProtocol.Name = "cbxHttpListenerProtocol";
		cbxHttpListenerProtocol.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
		cbxHttpListenerProtocol.Properties.Items.AddRange(new object[] { "https", "http" });
		cbxHttpListenerProtocol.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
		cbxHttpListenerProtocol.Size = new Size(68, 20);
		cbxHttpListenerProtocol.TabIndex = 3;
		cbxHttpListenerProtocol.EditValueChanged += ControlEdit_EditValueChanged;
		cbxTcpListenerProtocol.Dock = DockStyle.Fill;
		cbxTcpListenerProtocol.EditValue = "tcp";
		cbxTcpListenerProtocol.Enabled = false;
		cbxTcpListenerProtocol.Location = new Point(178, 105);
		cbxTcpListenerProtocol.Name = "cbxTcpListenerProtocol";
		cbxTcpListenerProtocol.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
		cbxTcpListenerProtocol.Properties.Items.AddRange(new object[] { "tcp" });
		cbxTcpListenerProtocol.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
		cbxTcpListenerProtocol.Size = new Size(68, 20);
		cbxTcpListenerProtocol.TabIndex = 24;
		cbxTcpListenerProtocol.EditValueChanged += ControlEdit_EditValueChanged;
		seExternalUrlPort.EditValue = new decimal(new int[] { 0, 0, 0, 0 });
		seExternalUrlPort.Location = new Point(578, 13);
		seExternalUrlPort.Name = "seExternalUrlPort";
		seExternalUrlPort.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
		seExternalUrlPort.Properties.MaskSettings.Set("mask", "D0");
		seExternalUrlPort.Properties.MaxValue = new decimal(new int[] { 65536, 0, 0, 0 });
		seExternalUrlPort.Size = new Size(115, 20);
		seExternalUrlPort.TabIndex = 2;
		seExternalUrlPort.EditValueChanged += ControlEdit_EditValueChanged;
		seHttpListenerPort.EditValue = new decimal(new int[] { 0, 0, 0, 0 });
		seHttpListenerPort.Location = new Point(578, 79);
		seHttpListenerPort.Name = "seHttpListenerPort";
		seHttpListenerPort.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
		seHttpListenerPort.Properties.MaskSettings.Set("mask", "D0");
		seHttpListenerPort.Properties.MaxValue = new decimal(new int[] { 65536, 0, 0, 0 });
		seHttpListenerPort.Size = new Size(115, 20);
		seHttpListenerPort.TabIndex = 4;
		seHttpListenerPort.EditValueChanged += ControlEdit_EditValueChanged;
		seTcpListenerPort.EditValue = new decimal(new int[] { 0, 0, 0, 0 });
		seTcpListenerPort.Location = new Point(578, 105);
		seTcpListenerPort.Name = "seTcpListenerPort";
		seTcpListenerPort.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
		seTcpListenerPort.Properties.MaskSettings.Set("mask", "D0");
		seTcpListenerPort.Properties.MaxValue = new decimal(new int[] { 65536, 0, 0, 0 });
		seTcpListenerPort.Size = new Size(115, 20);
		seTcpListenerPort.TabIndex = 5;
		seTcpListenerPort.EditValueChanged += ControlEdit_EditValueChanged;
		txtExternalUrlHost.Dock = DockStyle.Fill;
		txtExternalUrlHost.Location = new Point(252, 13);
		txtExternalUrlHost.Name = "txtExternalUrlHost";
		txtExternalUrlHost.Size = new Size(320, 20);
		txtExternalUrlHost.TabIndex = 15;
		txtExternalUrlHost.EditValueChanged += ControlEdit_EditValueChanged;
		txtHttpListenerHost.Dock = DockStyle.Fill;
		txtHttpListenerHost.EditValue = "0.0.0.0";
		txtHttpListenerHost.Enabled = false;
		txtHttpListenerHost.Location = new Point(252, 79);
		txtHttpListenerHost.Name = "txtHttpListenerHost";
		txtHttpListenerHost.Size = new Size(320, 20);
		txtHttpListenerHost.TabIndex = 16;
		txtHttpListenerHost.EditValueChanged += ControlEdit_EditValueChanged;
		txtTcpListenerHost.Dock = DockStyle.Fill;
		txtTcpListenerHost.EditValue = "0.0.0.0";
		txtTcpListenerHost.Enabled = false;
		txtTcpListenerHost.Location = new Point(252, 105);
		txtTcpListenerHost.Name = "txtTcpListenerHost";
		txtTcpListenerHost.Size = new Size(320, 20);
		txtTcpListenerHost.TabIndex = 17;
		txtTcpListenerHost.EditValueChanged += ControlEdit_EditValueChanged;
		tableLayoutPanel1.SetColumnSpan(rbCustomCertificate, 4);
		rbCustomCertificate.Dock = DockStyle.Fill;
		rbCustomCertificate.EditValue = true;
		rbCustomCertificate.Location = new Point(13, 171);
		rbCustomCertificate.Name = "rbCustomCertificate";
		rbCustomCertificate.Properties.Caption = "Custom certificate";
		rbCustomCertificate.Properties.CheckBoxOptions.Style = CheckBoxStyle.Radio;
		rbCustomCertificate.Properties.RadioGroupIndex = 1;
		rbCustomCertificate.Size = new Size(680, 20);
		rbCustomCertificate.TabIndex = 29;
		rbCustomCertificate.CheckedChanged += ControlEdit_EditValueChanged;
		tableLayoutPanel1.SetColumnSpan(txtCertificateFilePath, 3);
		txtCertificateFilePath.Dock = DockStyle.Fill;
		txtCertificateFilePath.Location = new Point(178, 197);
		txtCertificateFilePath.Name = "txtCertificateFilePath";
		txtCertificateFilePath.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton() });
		txtCertificateFilePath.Size = new Size(515, 20);
		txtCertificateFilePath.TabIndex = 18;
		txtCertificateFilePath.ButtonClick += TxtCertificateFilePath_ButtonClick;
		txtCertificateFilePath.EditValueChanged += ControlEdit_EditValueChanged;
		tableLayoutPanel1.SetColumnSpan(txtCertificatePassword, 3);
		txtCertificatePassword.Dock = DockStyle.Fill;
		txtCertificatePassword.Location = new Point(178, 223);
		txtCertificatePassword.Name = "txtCertificatePassword";
		txtCertificatePassword.Properties.UseSystemPasswordChar = true;
		txtCertificatePassword.Size = new Size(515, 20);
		txtCertificatePassword.TabIndex = 19;
		txtCertificatePassword.EditValueChanged += ControlEdit_EditValueChanged;
		tableLayoutPanel1.SetColumnSpan(txtCertificatePrivateKeyFilePath, 3);
		txtCertificatePrivateKeyFilePath.Dock = DockStyle.Fill;
		txtCertificatePrivateKeyFilePath.Location = new Point(178, 249);
		txtCertificatePrivateKeyFilePath.Name = "txtCertificatePrivateKeyFilePath";
		txtCertificatePrivateKeyFilePath.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton() });
		txtCertificatePrivateKeyFilePath.Size = new Size(515, 20);
		txtCertificatePrivateKeyFilePath.TabIndex = 20;
		txtCertificatePrivateKeyFilePath.ButtonClick += TxtCertificatePrivateKeyFilePath_ButtonClick;
		txtCertificatePrivateKeyFilePath.EditValueChanged += ControlEdit_EditValueChanged;
		tableLayoutPanel1.SetColumnSpan(rbWindowsStoreCertificate, 4);
		rbWindowsStoreCertificate.Dock = DockStyle.Fill;
		rbWindowsStoreCertificate.Location = new Point(13, 275);
		rbWindowsStoreCertificate.Name = "rbWindowsStoreCertificate";
		rbWindowsStoreCertificate.Properties.Caption = "Windows Store certificate";
		rbWindowsStoreCertificate.Properties.CheckBoxOptions.Style = CheckBoxStyle.Radio;
		rbWindowsStoreCertificate.Properties.RadioGroupIndex = 1;
		rbWindowsStoreCertificate.Size = new Size(680, 20);
		rbWindowsStoreCertificate.TabIndex = 30;
		rbWindowsStoreCertificate.TabStop = false;
		rbWindowsStoreCertificate.CheckedChanged += ControlEdit_EditValueChanged;
		lblCertificateSubjectName.AutoSizeMode = LabelAutoSizeMode.None;
		lblCertificateSubjectName.Dock = DockStyle.Fill;
		lblCertificateSubjectName.Location = new Point(13, 301);
		lblCertificateSubjectName.Name = "lblCertificateSubjectName";
		lblCertificateSubjectName.Size = new Size(159, 20);
		lblCertificateSubjectName.TabIndex = 31;
		lblCertificateSubjectName.Text = "Certificate subject name";
		tableLayoutPanel1.SetColumnSpan(txtWindowsStoreCertificateSubjectName, 2);
		txtWindowsStoreCertificateSubjectName.Dock = DockStyle.Fill;
		txtWindowsStoreCertificateSubjectName.Enabled = false;
		txtWindowsStoreCertificateSubjectName.Location = new Point(178, 301);
		txtWindowsStoreCertificateSubjectName.Name = "txtWindowsStoreCertificateSubjectName";
		txtWindowsStoreCertificateSubjectName.Size = new Size(394, 20);
		txtWindowsStoreCertificateSubjectName.TabIndex = 32;
		txtWindowsStoreCertificateSubjectName.EditValueChanged += ControlEdit_EditValueChanged;
		butSelectCertificate.Dock = DockStyle.Fill;
		butSelectCertificate.Location = new Point(578, 301);
		butSelectCertificate.Name = "butSelectCertificate";
		butSelectCertificate.Size = new Size(115, 20);
		butSelectCertificate.TabIndex = 37;
		butSelectCertificate.Text = "Select certificate...";
		butSelectCertificate.Click += ButSelectCertificate_Click;
		lblCertificateStoreName.AutoSizeMode = LabelAutoSizeMode.None;
		lblCertificateStoreName.Dock = DockStyle.Fill;
		lblCertificateStoreName.Location = new Point(13, 327);
		lblCertificateStoreName.Name = "lblCertificateStoreName";
		lblCertificateStoreName.Size = new Size(159, 20);
		lblCertificateStoreName.TabIndex = 33;
		lblCertificateStoreName.Text = "Certificate store name";
		tableLayoutPanel1.SetColumnSpan(txtWindowsStoreCertificateStoreName, 2);
		txtWindowsStoreCertificateStoreName.Dock = DockStyle.Fill;
		txtWindowsStoreCertificateStoreName.Enabled = false;
		txtWindowsStoreCertificateStoreName.Location = new Point(178, 327);
		txtWindowsStoreCertificateStoreName.Name = "txtWindowsStoreCertificateStoreName";
		txtWindowsStoreCertificateStoreName.Size = new Size(394, 20);
		txtWindowsStoreCertificateStoreName.TabIndex = 34;
		lblCertificateStoreLocation.AutoSizeMode = LabelAutoSizeMode.None;
		lblCertificateStoreLocation.Dock = DockStyle.Fill;
		lblCertificateStoreLocation.Location = new Point(13, 353);
		lblCertificateStoreLocation.Name = "lblCertificateStoreLocation";
		lblCertificateStoreLocation.Size = new Size(159, 20);
		lblCertificateStoreLocation.TabIndex = 35;
		lblCertificateStoreLocation.Text = "Certificate store location";
		tableLayoutPanel1.SetColumnSpan(txtWindowsStoreCertificateStoreLocation, 2);
		txtWindowsStoreCertificateStoreLocation.Dock = DockStyle.Fill;
		txtWindowsStoreCertificateStoreLocation.Enabled = false;
		txtWindowsStoreCertificateStoreLocation.Location = new Point(178, 353);
		txtWindowsStoreCertificateStoreLocation.Name = "txtWindowsStoreCertificateStoreLocation";
		txtWindowsStoreCertificateStoreLocation.Size = new Size(394, 20);
		txtWindowsStoreCertificateStoreLocation.TabIndex = 36;
		lblProvisionerPublicKey.AutoSizeMode = LabelAutoSizeMode.None;
		tableLayoutPanel1.SetColumnSpan(lblProvisionerPublicKey, 4);
		lblProvisionerPublicKey.Dock = DockStyle.Bottom;
		lblProvisionerPublicKey.LineColor = Color.FromArgb(160, 160, 160);
		lblProvisionerPublicKey.LineVisible = true;
		lblProvisionerPublicKey.Location = new Point(13, 400);
		lblProvisionerPublicKey.Name = "lblProvisionerPublicKey";
		lblProvisionerPublicKey.Size = new Size(680, 13);
		lblProvisionerPublicKey.TabIndex = 7;
		lblProvisionerPublicKey.Text = "Provisioner Public Key";
		rbUsePublicKeyFromBrarovan.AutoSize = true;
		rbUsePublicKeyFromBrarovan.Checked = true;
		tableLayoutPanel1.SetColumnSpan(rbUsePublicKeyFromBrarovan, 2);
		rbUsePublicKeyFromBrarovan.Dock = DockStyle.Fill;
		rbUsePublicKeyFromBrarovan.Location = new Point(13, 419);
		rbUsePublicKeyFromBrarovan.Name = "rbUsePublicKeyFromBrarovan";
		rbUsePublicKeyFromBrarovan.Size = new Size(233, 17);
		rbUsePublicKeyFromBrarovan.TabIndex = 1;
		rbUsePublicKeyFromBrarovan.TabStop = true;
		rbUsePublicKeyFromBrarovan.Tag = "[Value]";
		rbUsePublicKeyFromBrarovan.Text = "Use public key from BRAROVAN instance {X}";
		rbUsePublicKeyFromBrarovan.UseVisualStyleBackColor = true;
		rbUsePublicKeyFromBrarovan.CheckedChanged += ControlEdit_EditValueChanged;
		rbFromFile.AutoSize = true;
		rbFromFile.Dock = DockStyle.Fill;
		rbFromFile.Location = new Point(13, 442);
		rbFromFile.Name = "rbFromFile";
		rbFromFile.Size = new Size(159, 20);
		rbFromFile.TabIndex = 2;
		rbFromFile.Text = "From file";
		rbFromFile.UseVisualStyleBackColor = true;
		tableLayoutPanel1.SetColumnSpan(txtPublicKeyFilePath, 3);
		txtPublicKeyFilePath.Dock = DockStyle.Fill;
		txtPublicKeyFilePath.Location = new Point(178, 442);
		txtPublicKeyFilePath.Name = "txtPublicKeyFilePath";
		txtPublicKeyFilePath.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton() });
		txtPublicKeyFilePath.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
		txtPublicKeyFilePath.Size = new Size(515, 20);
		txtPublicKeyFilePath.TabIndex = 6;
		txtPublicKeyFilePath.ButtonClick += TxtPublicKeyFilePath_ButtonClick;
		AutoScaleDimensions = new SizeF(6f, 13f);
		AutoScaleMode = AutoScaleMode.Font;
		ClientSize = new Size(706, 627);
		Controls.Add(tableLayoutPanel1);
		MinimumSize = new Size(708, 615);
		Name = "FrmDaldevelGatewayEdit";
		Text = "FrmDaldevelGatewayEdit";
		Controls.SetChildIndex(tableLayoutPanel1, 0);
		Controls.SetChildIndex(panelControlFooter, 0);
		((ISupportInitialize)panelControlFooter).EndInit();
		tableLayoutPanel1.ResumeLayout(false);
		tableLayoutPanel1.PerformLayout();
		((ISupportInitialize)txtRecordingPath.Properties).EndInit();
		((ISupportInitialize)cbxExternalUrlProtocol.Properties).EndInit();
		((ISupportInitialize)cbxHttpListenerProtocol.Properties).EndInit();
		((ISupportInitialize)cbxTcpListenerProtocol.Properties).EndInit();
		((ISupportInitialize)seExternalUrlPort.Properties).EndInit();
		((ISupportInitialize)seHttpListenerPort.Properties).EndInit();
		((ISupportInitialize)seTcpListenerPort.Properties).EndInit();
		((ISupportInitialize)txtExternalUrlHost.Properties).EndInit();
		((ISupportInitialize)txtHttpListenerHost.Properties).EndInit();
		((ISupportInitialize)txtTcpListenerHost.Properties).EndInit();
		((ISupportInitialize)rbCustomCertificate.Properties).EndInit();
		((ISupportInitialize)txtCertificateFilePath.Properties).EndInit();
		((ISupportInitialize)txtCertificatePassword.Properties).EndInit();
		((ISupportInitialize)txtCertificatePrivateKeyFilePath.Properties).EndInit();
		((ISupportInitialize)rbWindowsStoreCertificate.Properties).EndInit();
		((ISupportInitialize)txtWindowsStoreCertificateSubjectName.Properties).EndInit();
		((ISupportInitialize)txtWindowsStoreCertificateStoreName.Properties).EndInit();
		((ISupportInitialize)txtWindowsStoreCertificateStoreLocation.Properties).EndInit();
		((ISupportInitialize)txtPublicKeyFilePath.Properties).EndInit();
		ResumeLayout(false);
		PerformLayout();
	}
}
