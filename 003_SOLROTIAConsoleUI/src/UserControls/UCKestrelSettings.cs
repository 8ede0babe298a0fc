/*
 * Wizard page that edits the Kestrel install settings: access URI, HTTP listener URI, installation
 * folder, certificate and security flags. SetParameters copies a KestrelAdvancedInstallArguments
 * object into the controls. Edits are funnelled through Controls_EditValueChanged into
 * CallDataChanged, and UpdateParameters writes the control values back into the inherited
 * parameters object. The listener protocol combo decides which certificate controls are enabled
 * and which access URI schemes are offered. ValidateData checks the mandatory fields, and
 * CanMoveNext adds folder, access URI and port checks that can show message boxes or confirmation
 * dialogs.
 */
using SOLROTIA.Console.Common.Business.Argument;
using SOLROTIA.Console.Common.Business.Helper;
using SOLROTIA.Console.Common.Utils;
using SOLROTIA.Console.UI.Form;
using SOLROTIA.Console.UI.Form.AccessUri;
using SOLROTIA.Console.UI.Helper;
using Microsoft.Web.Administration;
using System.Linq;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.Utils;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Net.NetworkInformation;
using System.Security.Cryptography.X509Certificates;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager;
using Daldevel.RemoteDesktopManager.Properties;

namespace SOLROTIA.Console.UI.UserControls
{
    public class UCKestrelSettings : UCBaseWizardPage<KestrelAdvancedInstallArguments>
    {
        /// <summary>
        /// Thumbprint of the chosen certificate; no control shows it, so it is only filled by
        /// SetParameters or ListStores and copied back to the parameters in UpdateParameters.
        /// </summary>
        public string CertificateThumbprint;
        /// <summary>
        /// Extra access URLs kept outside any control; may be null until the parameters or the
        /// access URI dialog supply an array.
        /// </summary>
        private string[] additionalAccessUris;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private DevExpress.XtraEditors.PanelControl pnlInformation;
        private System.Windows.Forms.PictureBox imgInformation;
        private DevExpress.XtraEditors.HyperlinkLabelControl lblInfoAddBRAROVANAccessUriAndListener;
        private DevExpress.XtraEditors.LabelControl lblInstallationFolder;
        private SOLROTIA.Console.UI.Controls.LineLabelControl lblInstallationDestination;
        private SOLROTIA.Console.UI.Controls.LineLabelControl lblGeneral;
        private SOLROTIA.Console.UI.Controls.LineLabelControl lblSecurity;
        private DevExpress.XtraEditors.LabelControl lblAccessUri;
        private System.Windows.Forms.FolderBrowserDialog InstallationFolderDialog;
        private DevExpress.XtraEditors.SimpleButton butSelectCertificate;
        private DevExpress.XtraEditors.LabelControl lblSubject;
        private DevExpress.XtraEditors.LabelControl lblStore;
        private DevExpress.XtraEditors.LabelControl lblLocation;
        private DevExpress.XtraEditors.CheckEdit chkAllowInvalidCertificate;
        private DevExpress.XtraEditors.CheckEdit chkEnableClientCertificateNegotiation;
        private DevExpress.XtraEditors.CheckEdit chkDisableConnectionStringEncryption;
        private DevExpress.XtraEditors.CheckEdit chkGenerateSelfSignedCertificate;
        private DevExpress.XtraEditors.ButtonEdit txtInstallationFolder;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelAccessUri;
        private DevExpress.XtraEditors.SimpleButton butAddAccessUris;
        private DevExpress.XtraEditors.TextEdit txtAccessUriHost;
        private DevExpress.XtraEditors.ComboBoxEdit cbxAccessUriProtocol;
        private DevExpress.XtraEditors.TextEdit textEditCertSubject;
        private DevExpress.XtraEditors.TextEdit textEditCertStore;
        private DevExpress.XtraEditors.TextEdit textEditCertLocation;
        private DevExpress.XtraEditors.LabelControl lblHttpListener;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private SOLROTIA.Console.UI.Controls.LineLabelControl lblCertificate;
        private DevExpress.XtraEditors.ComboBoxEdit cbxHttpListenerProtocol;
        private DevExpress.XtraEditors.TextEdit txtHttpListenerHost;
        private DevExpress.XtraEditors.SpinEdit spinEditHttpListenerPort;

        /// <summary>
        /// InitializeComponent must run first because InitializeDefaultValues reads the listener
        /// protocol combo that it creates; the installation folder is locked when editing.
        /// </summary>
        public UCKestrelSettings(bool isForEdit = false) : base("KESTREL", UIResources.lblSettings, ImageResources.GetSvgLargeImage("SOLROTIA"))
        {
            InitializeComponent();
            InitializeDefaultValues();
            this.butAddAccessUris.Text = UIResources.lblBrowse;
            this.butAddAccessUris.ToolTip = UIResources.lblAccessUri;

            this.txtInstallationFolder.Enabled = !isForEdit;
        }

        public string AccessUriHost
        {
            get { return this.txtAccessUriHost.Text; }
        }

        public string AccessUriProtocol
        {
            get { return this.cbxAccessUriProtocol.Text; }
        }

        public string[] AdditionalAccessUris { get => additionalAccessUris; set => additionalAccessUris = value; }

        public bool AllowInvalidCertificate
        {
            get { return chkAllowInvalidCertificate.Checked; }
            set
            {
                chkAllowInvalidCertificate.Checked = value;
            }
        }

        public string CertificateLocation
        {
            get { return this.textEditCertLocation.Text; }
            set
            {
                this.textEditCertLocation.Text = value;
            }
        }

        public string CertificateStore
        {
            get { return this.textEditCertStore.Text; }
            set
            {
                this.textEditCertStore.Text = value;
            }
        }

        public string CertificateSubject
        {
            get { return this.textEditCertSubject.Text; }
            set { this.textEditCertSubject.Text = value; }
        }

        public bool DisableConnectionStringEncryption
        {
            get { return chkDisableConnectionStringEncryption.Checked; }
            set
            {
                chkDisableConnectionStringEncryption.Checked = value;
            }
        }

        public bool EnableClientCertificateNegotiation
        {
            get { return chkEnableClientCertificateNegotiation.Checked; }
            set
            {
                chkEnableClientCertificateNegotiation.Checked = value;
            }
        }

        public string HttpListenerUriHost
        {
            get { return this.txtHttpListenerHost.Text; }
        }

        /// <summary>
        /// Returns the spin editor's text, not a number, so callers concatenate it straight into
        /// URI strings.
        /// </summary>
        public string HttpListenerUriPort
        {
            get { return this.spinEditHttpListenerPort.Text; }
        }

        public string HttpListenerUriProtocol
        {
            get { return this.cbxHttpListenerProtocol.Text; }
        }

        public string InstallationPath
        {
            get { return this.txtInstallationFolder.Text; }
            set { this.txtInstallationFolder.Text = value; }
        }

        private string DefaultAccessUriProtocol => Uri.UriSchemeHttp;

        private string DefaultHttpListenerProtocol => Uri.UriSchemeHttp;

        /// <summary>
        /// Default port the access URI helper reports for the plain http scheme.
        /// </summary>
        private string DefaultPort => AccessUriHelper.GetDefaultPort(DefaultAccessUriProtocol);

        public override bool CanMoveNext()
        {
            // Short-circuits left to right, so the folder checks and their dialogs run before the
            // access URI check, and the port scan only runs when everything before it passed.
            return base.CanMoveNext() && ValidatePhysicalPath() && ValidateAccessUri()
                   && ValidatePortBinding();
        }

        /// <summary>
        /// Only disables the box; its checked state and the values it filled in stay as they are.
        /// </summary>
        public void DisableSelfSignedCertificate()
        {
            this.chkGenerateSelfSignedCertificate.Enabled = false;
        }

        public void SetAccessUri(string accessUri)
        {
            // A relative or malformed string leaves url null, which gives the default http scheme
            // and an empty host below.
            Uri.TryCreate(accessUri, UriKind.Absolute, out Uri? url);
            cbxAccessUriProtocol.Text = url != null ? url.Scheme : DefaultAccessUriProtocol;

            // Only called through the ternary below when url is non-null; ports 80 and 443 are
            // omitted from the host text, any other port is kept.
            string GetPort()
            {
                if (url.Port != 80 && url.Port != 443)
                {
                    return $":{url.Port}";
                }

                return string.Empty;
            }

            txtAccessUriHost.Text = url != null ? $"{url.Host}{GetPort()}{url.AbsolutePath}" : string.Empty;
        }

        /// <summary>
        /// Unlike SetAccessUri, this splits the URI into separate protocol, host and port controls
        /// and drops any path.
        /// </summary>
        public void SetHttpListenerUri(string httpListenerUri)
        {
            Uri? url = null;
            try
            {
                // The Uri constructor throws on null or malformed input; the catch leaves url null
                // so the defaults below apply.
                url = new Uri(httpListenerUri);
            }
            catch (Exception)
            {
                // ignored
            }
            cbxHttpListenerProtocol.Text = url != null ? url.Scheme : DefaultHttpListenerProtocol;
            txtHttpListenerHost.Text = url != null ? url.Host : string.Empty;
            spinEditHttpListenerPort.Text = url != null ? url.Port.ToString() : "5000";
        }

        public bool ValidateAccessUri()
        {
            // The helper gets the current scheme and host text and a callback that stores the
            // accepted URI in parameters.AccessUri.
            return AccessUriHelper.ValidateAccessUri(base.ParentForm, this.cbxAccessUriProtocol.Text,
                                                     this.txtAccessUriHost.Text,
                                                     uriResult => parameters.AccessUri = uriResult);
        }

        protected override void SetParameters(KestrelAdvancedInstallArguments? installParameters)
        {
            base.SetParameters(installParameters);

            this.txtInstallationFolder.Text = installParameters.SOLROTIAPath;
            additionalAccessUris = installParameters.AdditionalAccessUris;

            SetAccessUri(installParameters.AccessUri ?? "https://localhost:5000");
           
            chkAllowInvalidCertificate.Checked = installParameters.AllowInvalidCertificate;
            chkEnableClientCertificateNegotiation.Checked = installParameters.EnableClientCertificateNegotiation;

            textEditCertStore.Text = installParameters.StoreCertificateStore;
            textEditCertLocation.Text = installParameters.StoreCertificateLocation;
            textEditCertSubject.Text = installParameters.StoreCertificateSubject;
            CertificateThumbprint = installParameters.StoreCertificateThumbprint;
            chkDisableConnectionStringEncryption.Checked = installParameters.DisableEncryptConfig;
            SetHttpListenerUri(installParameters.KestrelHttpListenerUri ?? "https://localhost:5000");

            // A fresh install with neither URI set starts with a self-signed certificate selected.
            if (string.IsNullOrEmpty(installParameters.KestrelHttpListenerUri) && string.IsNullOrEmpty(installParameters.AccessUri))
            {
                chkGenerateSelfSignedCertificate.Checked = true;
            }
            
            // Force a change on the parent.
            CallDataChanged(true);
        }

        /// <summary>
        /// Does nothing until SetParameters has supplied the arguments object.
        /// </summary>
        protected override void UpdateParameters()
        {
            if (parameters == null)
            {
                return;
            }

            parameters.GenerateSelfSignedCertificate = chkGenerateSelfSignedCertificate.Checked;
            parameters.DisableEncryptConfig = this.chkDisableConnectionStringEncryption.Checked;
            // HTTPS is turned off exactly when the listener combo does not read "https".
            parameters.DisableHttps = !IsHttpListenerProtocolHttps();
            parameters.SOLROTIAPath = this.txtInstallationFolder.Text;

            parameters.StoreCertificateLocation = this.textEditCertLocation.Text;
            parameters.StoreCertificateSubject = this.textEditCertSubject.Text;
            parameters.StoreCertificateStore = this.textEditCertStore.Text;
            parameters.StoreCertificateThumbprint = CertificateThumbprint;
            parameters.AllowInvalidCertificate = chkAllowInvalidCertificate.Checked;
            parameters.EnableClientCertificateNegotiation = chkEnableClientCertificateNegotiation.Checked;
            parameters.AccessUri = $"{AccessUriProtocol}://{AccessUriHost}";
            parameters.KestrelHttpListenerUri = $"{HttpListenerUriProtocol}://{HttpListenerUriHost}:{HttpListenerUriPort}";
            parameters.AdditionalAccessUris = additionalAccessUris;

            // The subject box mirrors the listener host for a self-signed certificate; this
            // happens after StoreCertificateSubject was copied above, so this call stores the
            // subject text from before.
            if (parameters.GenerateSelfSignedCertificate)
            {
                textEditCertSubject.Text = HttpListenerUriHost;
            }
        }

        protected override bool ValidateData()
        {
            // Access host, folder and listener host must be filled; then either the listener uses
            // "http", or it uses "https" and a self-signed certificate is chosen or subject, store
            // and location are all filled. Example: https, self-signed unchecked, empty store
            // gives false.
            return CheckMandatoryTextValues(this.txtAccessUriHost, this.txtInstallationFolder, this.txtHttpListenerHost)
                   && ((IsHttpListenerProtocolHttps()
                        && (chkGenerateSelfSignedCertificate.Checked
                            || CheckMandatoryTextValues(this.textEditCertLocation, this.textEditCertStore,
                                                        this.textEditCertSubject)))
                       || HttpListenerUriProtocol == "http");
        }

        private void butAddAccessUris_Click(object sender, EventArgs e)
        {
            // The dialog gets a list copy of the current URLs (or null) and whether the listener
            // uses https; cancelling leaves the array untouched.
            using (var frm = new FrmAccessUris(this.additionalAccessUris?.ToList(), IsHttpListenerProtocolHttps()))
            {
                if (frm.ShowDialog() != DialogResult.OK)
                {
                    return;
                }

                // The dialog's result replaces the whole array rather than merging with it.
                additionalAccessUris = frm.AccessUris.Select(x => x.Url).ToArray();

                Controls_EditValueChanged(sender, e);
            }
        }

        private void cbxHttpListenerProtocol_SelectedValueChanged(object sender, EventArgs e)
        {
            // Switches certificate controls and access URI schemes with the listener protocol; any
            // other text matches neither case, but the change is still reported below.
            switch ((sender as DevExpress.XtraEditors.ComboBoxEdit).Text)
            {
                case "http":
                {
                    SetCertificateControlsAvailability(false);
                    SetAccessUriProtocolControl(false);
                    break;
                }
                case "https":
                    SetCertificateControlsAvailability(true);
                    SetAccessUriProtocolControl(true);
                    break;
            }
            Controls_EditValueChanged(sender, e);
        }

        /// <summary>
        /// Common handler for almost every editor; it only tells the base page that data changed.
        /// </summary>
        private void Controls_EditValueChanged(object? sender, EventArgs? e)
        {
            CallDataChanged();
        }

        private void GenerateSelfSigned_CheckStateChanged(object sender, EventArgs e)
        {
            var check = sender as DevExpress.XtraEditors.CheckEdit;

            // A self-signed certificate is placed in LocalMachine/My and is treated as invalid, so
            // the manual certificate controls and the allow-invalid box are locked.
            if (check.Checked)
            {
                this.textEditCertSubject.Enabled = false;
                this.textEditCertStore.Enabled = false;
                this.butSelectCertificate.Enabled = false;
                chkAllowInvalidCertificate.Enabled = false;
                textEditCertLocation.Text = "LocalMachine";
                textEditCertStore.Text = "My";
                chkAllowInvalidCertificate.Checked = true;

                // Hosts are only filled in when both are empty, e.g. a listener port of 5000 gives
                // access host "localhost:5000" and listener host "localhost".
                if(string.IsNullOrEmpty(txtAccessUriHost.Text) && string.IsNullOrEmpty(this.txtHttpListenerHost.Text))
                {
                    this.txtAccessUriHost.Text = $"localhost:{HttpListenerUriPort}";
                    this.txtHttpListenerHost.Text = $"localhost";
                }
            }
            else
            {
                // Unchecking unlocks the manual controls, clears the subject and unchecks
                // allow-invalid; store and location keep their values.
                this.textEditCertSubject.Enabled = true;
                this.textEditCertStore.Enabled = true;
                this.butSelectCertificate.Enabled = true;
                this.chkAllowInvalidCertificate.Enabled = true;
                this.textEditCertSubject.Text = string.Empty;
                chkAllowInvalidCertificate.Checked = false;
            }

            CallDataChanged();
        }

        private void InitializeDefaultValues()
        {
            // With the designer default listener protocol "http", this disables the certificate
            // controls and offers both access URI schemes.
            var useHttps = IsHttpListenerProtocolHttps();

            SetCertificateControlsAvailability(useHttps);
            SetAccessUriProtocolControl(useHttps);
        }

        private bool IsHttpListenerProtocolHttps()
        {
            return this.cbxHttpListenerProtocol.Text == "https";
        }

        /// <summary>
        /// Scans every binding of every IIS site for the given port; the ServerManager is disposed
        /// before returning.
        /// </summary>
        private bool IsIISUsePort(int port)
        {
            var serverManager = new ServerManager();
            var sites = serverManager.Sites;

            var portUsed = false;

            foreach (Site site in sites)
            {
                foreach (var binding in site.Bindings)
                {
                    // EndPoint can be null for bindings without an IP endpoint, and the
                    // null-conditional makes such bindings never match.
                    if (port == binding.EndPoint?.Port)
                    {
                        portUsed = true;
                        break;
                    }
                }
            }

            serverManager.Dispose();

            return portUsed;
        }

        private void lblInfoAddBRAROVANAccessUri_HyperlinkClick(object sender, DevExpress.Utils.HyperlinkClickEventArgs e)
        {
            this.lblInfoAddBRAROVANAccessUriAndListener.LinkVisited = true;
            AccessUriHelper.OpenAccessUriDocumentationLink();
        }

        /// <summary>
        /// Handler for the Select Certificate button; the store dialog chooses a store and the
        /// utility picks a certificate from it.
        /// </summary>
        private void ListStores(object sender, EventArgs e)
        {
            using (var frmListStores = new FrmSelectCertificateStore())
            {
                if (frmListStores.ShowDialog() != DialogResult.OK)
                {
                    return;
                }

                var certificateStore = frmListStores.CertificateStore;
                var certificate      = WindowsCertificateStoreUtils.GetCertificateFromStore(certificateStore);
                if (certificate == null)
                {
                    // When no certificate is chosen, every field keeps its previous value.
                    return;
                }

                var commonName = WindowsCertificateStoreUtils.GetCommonNameFromCertificate(certificate);

                textEditCertSubject.Text  = commonName;
                textEditCertStore.Text    = certificateStore.Name;
                textEditCertLocation.Text = certificateStore.Location.ToString();
                CertificateThumbprint     = certificate.Thumbprint;

                // A certificate that fails chain verification forces allow-invalid on; a valid one
                // never unchecks it.
                if (!certificate.Verify())
                {
                    chkAllowInvalidCertificate.Checked = true;
                }

                // Same rule as the self-signed path: hosts are filled from the certificate's
                // common name only when both are empty, with the listener port appended to the
                // access host.
                if (string.IsNullOrEmpty(this.txtHttpListenerHost.Text) && string.IsNullOrEmpty(this.txtAccessUriHost.Text))
                {
                    this.txtHttpListenerHost.Text = commonName;
                    this.txtAccessUriHost.Text    = $"{commonName}:{HttpListenerUriPort}";
                }


                Controls_EditValueChanged(sender, e);
            }
        }

        /// <summary>
        /// Returns true when any active TCP listener on this machine uses the port, despite the
        /// local variable's name.
        /// </summary>
        private bool PortInUse(int port)
        {
            var isAvailable = false;
            // Evaluate current system tcp connections. This is the same information provided
            // by the netstat command line application, just in .Net strongly-typed object
            // form.  We will look through the list, and if our port we would like to use
            // is in the list, we know it is not available.
            foreach (var tcpi in IPGlobalProperties.GetIPGlobalProperties().GetActiveTcpListeners())
            {
                if (tcpi.Port == port)
                {
                    isAvailable = true;
                    break;
                }
            }

            return isAvailable;
        }

        /// <summary>
        /// When the listener uses https, the access URI combo is limited to "https" and set to it;
        /// otherwise both schemes are offered and the listener combo, not the access combo, is set
        /// to "http".
        /// </summary>
        private void SetAccessUriProtocolControl(bool forceHttps)
        {
            if (forceHttps)
            {
                cbxAccessUriProtocol.Properties.Items.Clear();
                // If https is enforced by the listener the access uri only supports https
                cbxAccessUriProtocol.Properties.Items.AddRange(new object[]
                {
                    "https",
                });
                cbxAccessUriProtocol.Text = "https";
            }
            else
            {
                cbxAccessUriProtocol.Properties.Items.Clear();
                cbxAccessUriProtocol.Properties.Items.AddRange(new object[]
                {
                    "http",
                    "https"
                });
                cbxHttpListenerProtocol.Text = "http";
            }
        }

        /// <summary>
        /// Enabling or disabling also always unchecks the self-signed box, which raises its
        /// CheckedChanged handler inside this call when the box was checked.
        /// </summary>
        private void SetCertificateControlsAvailability(bool enable)
        {
            chkGenerateSelfSignedCertificate.Enabled = enable;
            textEditCertSubject.Enabled              = enable;
            textEditCertStore.Enabled                = enable;
            butSelectCertificate.Enabled             = enable;
            chkAllowInvalidCertificate.Enabled       = enable;
            chkGenerateSelfSignedCertificate.Checked = false;
        }

        private void txtInstallationFolder_ButtonClick(object? sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            // The dialog is owned by the parent form; the path is only taken on OK.
            if (InstallationFolderDialog.ShowDialog(ParentForm) == DialogResult.OK)
            {
                txtInstallationFolder.Text = InstallationFolderDialog.SelectedPath;

                Controls_EditValueChanged(sender, e);
            }
        }

        private void TxtInstallationFolder_EditValueChanged(object? sender, EventArgs? e)
        {
            Controls_EditValueChanged(sender, e);
        }

        /// <summary>
        /// Only rejects a null path, which is how this code treats the result of
        /// FileUtils.GetFullPath for an unusable folder name.
        /// </summary>
        private bool ValidateInstallationPath(string fullPath)
        {
            if (fullPath != null)
            {
                return true;
            }

            MessageHelper.Error(ParentForm, MsgResources.TheSpecifiedInstallationFolderContainsInvalidCharacters);
            return false;

        }

        private bool ValidatePathDoesntIncludeConsole(string fullPath)
        {
            // Rejects a target that overlaps the folder the console itself runs from.
            if (FileHelper.AreDirectoriesOverlapping(AssemblyHelper.ParentFolder, fullPath))
            {
                MessageHelper.Error(ParentForm,
                                    string.Format(MsgResources.YouCannotInstallTheServerOverTheServerConsoleX, AssemblyHelper.ParentFolder));
                return false;
            }

            return true;

        }

        private bool ValidatePathIsEmpty(string fullPath)
        {
            // Passes when the folder does not exist, is empty, or the user answers Yes to copying
            // into a non-empty folder.
            return !Directory.Exists(fullPath) || Directory.EnumerateFileSystemEntries(fullPath).Any() == false
                   || MessageHelper.Confirmation(ParentForm, string.Format(Daldevel.RemoteDesktopManager.Properties.MsgResources.XIsNotEmptyDoYouStillWantToCopyInstallationFilesToThisPath, fullPath)) == DialogResult.Yes;
        }

        private bool ValidatePhysicalPath()
        {
            // All three checks work on the normalised full path, and each stops the chain with its
            // own message on failure.
            var fullPath = FileUtils.GetFullPath(txtInstallationFolder.Text);
            return ValidateInstallationPath(fullPath)
                   && ValidatePathDoesntIncludeConsole(fullPath)
                   && ValidatePathIsEmpty(fullPath);
        }

        private bool ValidatePortBinding()
        {
            var protocol = cbxHttpListenerProtocol.Text;
            // int.Parse reads the spin editor text; the designer limits the value to 1–65535.
            var port  = int.Parse(spinEditHttpListenerPort.Text);

            if (port < 0)
            {
                // A negative port is replaced by the scheme's standard port: 80 for http, 443 for
                // anything else.
                port = protocol == Uri.UriSchemeHttp ? 80 : 443;
            }

            // portInUse indicate that the port is used by another service
            var portInUse = PortInUse(port);

            // portInUse == false it may not be another service, it can be IIS which is not listed as a service.
            if (!portInUse && EnvironnementHelper.IsIISInstalled() && IsIISUsePort(port))
            {
                MessageHelper.Error(this.ParentForm, $"The port {port} is already used by IIS.");
                return false;
            }

            if (portInUse)
            {
                MessageHelper.Error(this.ParentForm, $"The port {port} is already used by another application.");
            }

            return !portInUse;
        }

        /// <summary>
        /// Disposes the designer component container when disposing from code, then lets the base
        /// control dispose.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCKestrelSettings));
            this.lblAccessUri = new DevExpress.XtraEditors.LabelControl();
            this.lblSecurity = new SOLROTIA.Console.UI.Controls.LineLabelControl();
            this.lblGeneral = new SOLROTIA.Console.UI.Controls.LineLabelControl();
            this.lblInstallationDestination = new SOLROTIA.Console.UI.Controls.LineLabelControl();
            this.lblInstallationFolder = new DevExpress.XtraEditors.LabelControl();
            this.pnlInformation = new DevExpress.XtraEditors.PanelControl();
            this.imgInformation = new System.Windows.Forms.PictureBox();
            this.lblInfoAddBRAROVANAccessUriAndListener = new DevExpress.XtraEditors.HyperlinkLabelControl();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.lblCertificate = new SOLROTIA.Console.UI.Controls.LineLabelControl();
            this.txtInstallationFolder = new DevExpress.XtraEditors.ButtonEdit();
            this.tableLayoutPanelAccessUri = new System.Windows.Forms.TableLayoutPanel();
            this.txtAccessUriHost = new DevExpress.XtraEditors.TextEdit();
            this.cbxAccessUriProtocol = new DevExpress.XtraEditors.ComboBoxEdit();
            this.butAddAccessUris = new DevExpress.XtraEditors.SimpleButton();
            this.chkDisableConnectionStringEncryption = new DevExpress.XtraEditors.CheckEdit();
            this.butSelectCertificate = new DevExpress.XtraEditors.SimpleButton();
            this.lblSubject = new DevExpress.XtraEditors.LabelControl();
            this.textEditCertSubject = new DevExpress.XtraEditors.TextEdit();
            this.lblStore = new DevExpress.XtraEditors.LabelControl();
            this.lblLocation = new DevExpress.XtraEditors.LabelControl();
            this.chkAllowInvalidCertificate = new DevExpress.XtraEditors.CheckEdit();
            this.chkEnableClientCertificateNegotiation = new DevExpress.XtraEditors.CheckEdit();
            this.textEditCertStore = new DevExpress.XtraEditors.TextEdit();
            this.textEditCertLocation = new DevExpress.XtraEditors.TextEdit();
            this.chkGenerateSelfSignedCertificate = new DevExpress.XtraEditors.CheckEdit();
            this.lblHttpListener = new DevExpress.XtraEditors.LabelControl();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.cbxHttpListenerProtocol = new DevExpress.XtraEditors.ComboBoxEdit();
            this.txtHttpListenerHost = new DevExpress.XtraEditors.TextEdit();
            this.spinEditHttpListenerPort = new DevExpress.XtraEditors.SpinEdit();
            this.InstallationFolderDialog = new System.Windows.Forms.FolderBrowserDialog();
            ((System.ComponentModel.ISupportInitialize)(this.pnlInformation)).BeginInit();
            this.pnlInformation.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imgInformation)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtInstallationFolder.Properties)).BeginInit();
            this.tableLayoutPanelAccessUri.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtAccessUriHost.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbxAccessUriProtocol.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkDisableConnectionStringEncryption.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditCertSubject.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkAllowInvalidCertificate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEnableClientCertificateNegotiation.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditCertStore.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditCertLocation.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkGenerateSelfSignedCertificate.Properties)).BeginInit();
            this.tableLayoutPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbxHttpListenerProtocol.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtHttpListenerHost.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEditHttpListenerPort.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // lblAccessUri
            // 
            this.lblAccessUri.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblAccessUri.Location = new System.Drawing.Point(13, 35);
            this.lblAccessUri.Name = "lblAccessUri";
            this.lblAccessUri.Size = new System.Drawing.Size(171, 20);
            this.lblAccessUri.TabIndex = 137;
            this.lblAccessUri.Text = "Access URI";
            // 
            // lblSecurity
            // 
            this.lblSecurity.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.tableLayoutPanel1.SetColumnSpan(this.lblSecurity, 3);
            this.lblSecurity.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.lblSecurity.LineColor = System.Drawing.Color.FromArgb(160, 160, 160);
            this.lblSecurity.LineVisible = true;
            this.lblSecurity.Location = new System.Drawing.Point(13, 386);
            this.lblSecurity.Name = "lblSecurity";
            this.lblSecurity.Size = new System.Drawing.Size(599, 13);
            this.lblSecurity.TabIndex = 127;
            this.lblSecurity.Text = "Security";
            // 
            // lblGeneral
            // 
            this.lblGeneral.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.tableLayoutPanel1.SetColumnSpan(this.lblGeneral, 3);
            this.lblGeneral.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.lblGeneral.LineColor = System.Drawing.Color.FromArgb(160, 160, 160);
            this.lblGeneral.LineVisible = true;
            this.lblGeneral.Location = new System.Drawing.Point(13, 13);
            this.lblGeneral.Name = "lblGeneral";
            this.lblGeneral.Size = new System.Drawing.Size(599, 16);
            this.lblGeneral.TabIndex = 126;
            this.lblGeneral.Text = "General";
            // 
            // lblInstallationDestination
            // 
            this.lblInstallationDestination.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.tableLayoutPanel1.SetColumnSpan(this.lblInstallationDestination, 3);
            this.lblInstallationDestination.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.lblInstallationDestination.LineColor = System.Drawing.Color.FromArgb(160, 160, 160);
            this.lblInstallationDestination.LineVisible = true;
            this.lblInstallationDestination.Location = new System.Drawing.Point(13, 159);
            this.lblInstallationDestination.Name = "lblInstallationDestination";
            this.lblInstallationDestination.Size = new System.Drawing.Size(599, 16);
            this.lblInstallationDestination.TabIndex = 133;
            this.lblInstallationDestination.Text = "Installation Destination";
            // 
            // lblInstallationFolder
            // 
            this.lblInstallationFolder.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblInstallationFolder.Location = new System.Drawing.Point(13, 181);
            this.lblInstallationFolder.Name = "lblInstallationFolder";
            this.lblInstallationFolder.Size = new System.Drawing.Size(171, 20);
            this.lblInstallationFolder.TabIndex = 135;
            this.lblInstallationFolder.Text = "Installation folder";
            // 
            // pnlInformation
            // 
            this.pnlInformation.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.tableLayoutPanel1.SetColumnSpan(this.pnlInformation, 3);
            this.pnlInformation.Controls.Add(this.imgInformation);
            this.pnlInformation.Controls.Add(this.lblInfoAddBRAROVANAccessUriAndListener);
            this.pnlInformation.Location = new System.Drawing.Point(13, 87);
            this.pnlInformation.Name = "pnlInformation";
            this.pnlInformation.Size = new System.Drawing.Size(599, 51);
            this.pnlInformation.TabIndex = 143;
            // 
            // imgInformation
            // 
            this.imgInformation.Dock = System.Windows.Forms.DockStyle.Left;
            this.imgInformation.Location = new System.Drawing.Point(0, 0);
            this.imgInformation.Name = "imgInformation";
            this.imgInformation.Size = new System.Drawing.Size(36, 51);
            this.imgInformation.TabIndex = 144;
            this.imgInformation.TabStop = false;
            // 
            // lblInfoAddBRAROVANAccessUriAndListener
            // 
            this.lblInfoAddBRAROVANAccessUriAndListener.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblInfoAddBRAROVANAccessUriAndListener.Appearance.LinkColor = System.Drawing.Color.Blue;
            this.lblInfoAddBRAROVANAccessUriAndListener.Appearance.Options.UseLinkColor = true;
            this.lblInfoAddBRAROVANAccessUriAndListener.Appearance.Options.UseTextOptions = true;
            this.lblInfoAddBRAROVANAccessUriAndListener.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.lblInfoAddBRAROVANAccessUriAndListener.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.lblInfoAddBRAROVANAccessUriAndListener.Location = new System.Drawing.Point(42, 3);
            this.lblInfoAddBRAROVANAccessUriAndListener.Name = "lblInfoAddBRAROVANAccessUriAndListener";
            this.lblInfoAddBRAROVANAccessUriAndListener.Size = new System.Drawing.Size(554, 39);
            this.lblInfoAddBRAROVANAccessUriAndListener.TabIndex = 0;
            this.lblInfoAddBRAROVANAccessUriAndListener.Text = Daldevel.RemoteDesktopManager.Properties.UIResources.lblInfoAddBRAROVANAccessUriAndListener;
            this.lblInfoAddBRAROVANAccessUriAndListener.HyperlinkClick += new DevExpress.Utils.HyperlinkClickEventHandler(this.lblInfoAddBRAROVANAccessUri_HyperlinkClick);
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.AutoSize = true;
            this.tableLayoutPanel1.ColumnCount = 3;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 177F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 150F));
            this.tableLayoutPanel1.Controls.Add(this.lblCertificate, 0, 8);
            this.tableLayoutPanel1.Controls.Add(this.txtInstallationFolder, 1, 6);
            this.tableLayoutPanel1.Controls.Add(this.lblInstallationFolder, 0, 6);
            this.tableLayoutPanel1.Controls.Add(this.lblInstallationDestination, 0, 5);
            this.tableLayoutPanel1.Controls.Add(this.lblGeneral, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.lblSecurity, 0, 15);
            this.tableLayoutPanel1.Controls.Add(this.lblAccessUri, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanelAccessUri, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.chkDisableConnectionStringEncryption, 0, 16);
            this.tableLayoutPanel1.Controls.Add(this.butSelectCertificate, 2, 9);
            this.tableLayoutPanel1.Controls.Add(this.lblSubject, 0, 9);
            this.tableLayoutPanel1.Controls.Add(this.textEditCertSubject, 1, 9);
            this.tableLayoutPanel1.Controls.Add(this.lblStore, 0, 10);
            this.tableLayoutPanel1.Controls.Add(this.lblLocation, 0, 11);
            this.tableLayoutPanel1.Controls.Add(this.chkAllowInvalidCertificate, 0, 12);
            this.tableLayoutPanel1.Controls.Add(this.chkEnableClientCertificateNegotiation, 1, 12);
            this.tableLayoutPanel1.SetColumnSpan(this.chkEnableClientCertificateNegotiation, 2);
            this.tableLayoutPanel1.Controls.Add(this.textEditCertStore, 1, 10);
            this.tableLayoutPanel1.Controls.Add(this.textEditCertLocation, 1, 11);
            this.tableLayoutPanel1.Controls.Add(this.chkGenerateSelfSignedCertificate, 0, 13);
            this.tableLayoutPanel1.Controls.Add(this.lblHttpListener, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel2, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.pnlInformation, 0, 3);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.Padding = new System.Windows.Forms.Padding(10);
            this.tableLayoutPanel1.RowCount = 17;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 22F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 15F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 22F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 15F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 22F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 23F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 23F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 15F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 22F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 23F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(625, 429);
            this.tableLayoutPanel1.TabIndex = 102;
            // 
            // lblCertificate
            // 
            this.lblCertificate.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.tableLayoutPanel1.SetColumnSpan(this.lblCertificate, 3);
            this.lblCertificate.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.lblCertificate.LineColor = System.Drawing.Color.FromArgb(160, 160, 160);
            this.lblCertificate.LineVisible = true;
            this.lblCertificate.Location = new System.Drawing.Point(13, 224);
            this.lblCertificate.Name = "lblCertificate";
            this.lblCertificate.Size = new System.Drawing.Size(599, 14);
            this.lblCertificate.TabIndex = 144;
            this.lblCertificate.Text = "Certificate";
            // 
            // txtInstallationFolder
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.txtInstallationFolder, 2);
            this.txtInstallationFolder.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtInstallationFolder.Location = new System.Drawing.Point(190, 181);
            this.txtInstallationFolder.Name = "txtInstallationFolder";
            this.txtInstallationFolder.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.txtInstallationFolder.Size = new System.Drawing.Size(422, 20);
            this.txtInstallationFolder.TabIndex = 134;
            this.txtInstallationFolder.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.txtInstallationFolder_ButtonClick);
            this.txtInstallationFolder.EditValueChanged += new System.EventHandler(this.TxtInstallationFolder_EditValueChanged);
            // 
            // tableLayoutPanelAccessUri
            // 
            this.tableLayoutPanelAccessUri.ColumnCount = 3;
            this.tableLayoutPanel1.SetColumnSpan(this.tableLayoutPanelAccessUri, 2);
            this.tableLayoutPanelAccessUri.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 60F));
            this.tableLayoutPanelAccessUri.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelAccessUri.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 60F));
            this.tableLayoutPanelAccessUri.Controls.Add(this.txtAccessUriHost, 1, 0);
            this.tableLayoutPanelAccessUri.Controls.Add(this.cbxAccessUriProtocol, 0, 0);
            this.tableLayoutPanelAccessUri.Controls.Add(this.butAddAccessUris, 2, 0);
            this.tableLayoutPanelAccessUri.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelAccessUri.Location = new System.Drawing.Point(187, 32);
            this.tableLayoutPanelAccessUri.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanelAccessUri.Name = "tableLayoutPanelAccessUri";
            this.tableLayoutPanelAccessUri.RowCount = 1;
            this.tableLayoutPanelAccessUri.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelAccessUri.Size = new System.Drawing.Size(428, 26);
            this.tableLayoutPanelAccessUri.TabIndex = 140;
            // 
            // txtAccessUriHost
            // 
            this.txtAccessUriHost.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtAccessUriHost.EditValue = "localhost:5000";
            this.txtAccessUriHost.Location = new System.Drawing.Point(63, 3);
            this.txtAccessUriHost.Name = "txtAccessUriHost";
            this.txtAccessUriHost.Size = new System.Drawing.Size(302, 20);
            this.txtAccessUriHost.TabIndex = 138;
            this.txtAccessUriHost.EditValueChanged += new System.EventHandler(this.Controls_EditValueChanged);
            // 
            // cbxAccessUriProtocol
            // 
            this.cbxAccessUriProtocol.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cbxAccessUriProtocol.EditValue = "https";
            this.cbxAccessUriProtocol.Location = new System.Drawing.Point(3, 3);
            this.cbxAccessUriProtocol.Name = "cbxAccessUriProtocol";
            this.cbxAccessUriProtocol.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbxAccessUriProtocol.Properties.Items.AddRange(new object[] {
            "https",
            "http"});
            this.cbxAccessUriProtocol.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cbxAccessUriProtocol.Size = new System.Drawing.Size(54, 20);
            this.cbxAccessUriProtocol.TabIndex = 140;
            this.cbxAccessUriProtocol.EditValueChanged += new System.EventHandler(this.Controls_EditValueChanged);
            // 
            // butAddAccessUris
            // 
            this.butAddAccessUris.Location = new System.Drawing.Point(371, 3);
            this.butAddAccessUris.Name = "butAddAccessUris";
            this.butAddAccessUris.Size = new System.Drawing.Size(54, 20);
            this.butAddAccessUris.TabIndex = 139;
            this.butAddAccessUris.Click += new System.EventHandler(this.butAddAccessUris_Click);
            // 
            // chkDisableConnectionStringEncryption
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.chkDisableConnectionStringEncryption, 2);
            this.chkDisableConnectionStringEncryption.Location = new System.Drawing.Point(13, 405);
            this.chkDisableConnectionStringEncryption.Name = "chkDisableConnectionStringEncryption";
            this.chkDisableConnectionStringEncryption.Properties.Caption = "Disable web.config encryption";
            this.chkDisableConnectionStringEncryption.Size = new System.Drawing.Size(449, 20);
            this.chkDisableConnectionStringEncryption.TabIndex = 2;
            this.chkDisableConnectionStringEncryption.Tag = "";
            this.chkDisableConnectionStringEncryption.CheckStateChanged += new System.EventHandler(this.Controls_EditValueChanged);
            // 
            // butSelectCertificate
            // 
            this.butSelectCertificate.Location = new System.Drawing.Point(468, 244);
            this.butSelectCertificate.Name = "butSelectCertificate";
            this.butSelectCertificate.Size = new System.Drawing.Size(144, 20);
            this.butSelectCertificate.TabIndex = 145;
            this.butSelectCertificate.Text = "Select Certificate";
            this.butSelectCertificate.Click += new System.EventHandler(this.ListStores);
            // 
            // lblSubject
            // 
            this.lblSubject.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblSubject.Location = new System.Drawing.Point(13, 244);
            this.lblSubject.Name = "lblSubject";
            this.lblSubject.Size = new System.Drawing.Size(171, 20);
            this.lblSubject.TabIndex = 146;
            this.lblSubject.Text = "Subject";
            // 
            // textEditCertSubject
            // 
            this.textEditCertSubject.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textEditCertSubject.Location = new System.Drawing.Point(190, 244);
            this.textEditCertSubject.Name = "textEditCertSubject";
            this.textEditCertSubject.Size = new System.Drawing.Size(272, 20);
            this.textEditCertSubject.TabIndex = 147;
            this.textEditCertSubject.EditValueChanged += new System.EventHandler(this.Controls_EditValueChanged);
            // 
            // lblStore
            // 
            this.lblStore.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblStore.Location = new System.Drawing.Point(13, 270);
            this.lblStore.Name = "lblStore";
            this.lblStore.Size = new System.Drawing.Size(171, 20);
            this.lblStore.TabIndex = 148;
            this.lblStore.Text = "Store";
            // 
            // lblLocation
            // 
            this.lblLocation.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblLocation.Location = new System.Drawing.Point(13, 296);
            this.lblLocation.Name = "lblLocation";
            this.lblLocation.Size = new System.Drawing.Size(171, 20);
            this.lblLocation.TabIndex = 149;
            this.lblLocation.Text = "Location";
            // 
            // chkAllowInvalidCertificate
            // 
            this.chkAllowInvalidCertificate.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chkAllowInvalidCertificate.Location = new System.Drawing.Point(13, 322);
            this.chkAllowInvalidCertificate.Name = "chkAllowInvalidCertificate";
            this.chkAllowInvalidCertificate.Properties.Caption = "Allow Invalid";
            this.chkAllowInvalidCertificate.Size = new System.Drawing.Size(171, 17);
            this.chkAllowInvalidCertificate.TabIndex = 150;
            this.chkAllowInvalidCertificate.CheckStateChanged += new System.EventHandler(this.Controls_EditValueChanged);
            // 
            // chkEnableClientCertificateNegotiation
            // 
            this.chkEnableClientCertificateNegotiation.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chkEnableClientCertificateNegotiation.Location = new System.Drawing.Point(190, 322);
            this.chkEnableClientCertificateNegotiation.Name = "chkEnableClientCertificateNegotiation";
            this.chkEnableClientCertificateNegotiation.Properties.Caption = "Enable Client Certificate Negotiation";
            this.chkEnableClientCertificateNegotiation.Size = new System.Drawing.Size(422, 17);
            this.chkEnableClientCertificateNegotiation.TabIndex = 151;
            this.chkEnableClientCertificateNegotiation.CheckStateChanged += new System.EventHandler(this.Controls_EditValueChanged);
            // 
            // textEditCertStore
            // 
            this.textEditCertStore.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textEditCertStore.Location = new System.Drawing.Point(190, 270);
            this.textEditCertStore.Name = "textEditCertStore";
            this.textEditCertStore.Size = new System.Drawing.Size(272, 20);
            this.textEditCertStore.TabIndex = 151;
            this.textEditCertStore.EditValueChanged += new System.EventHandler(this.Controls_EditValueChanged);
            // 
            // textEditCertLocation
            // 
            this.textEditCertLocation.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textEditCertLocation.EditValue = "LocalMachine";
            this.textEditCertLocation.Enabled = false;
            this.textEditCertLocation.Location = new System.Drawing.Point(190, 296);
            this.textEditCertLocation.Name = "textEditCertLocation";
            this.textEditCertLocation.Size = new System.Drawing.Size(272, 20);
            this.textEditCertLocation.TabIndex = 152;
            this.textEditCertLocation.EditValueChanged += new System.EventHandler(this.Controls_EditValueChanged);
            // 
            // chkGenerateSelfSignedCertificate
            // 
            this.chkGenerateSelfSignedCertificate.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chkGenerateSelfSignedCertificate.EditValue = true;
            this.chkGenerateSelfSignedCertificate.Location = new System.Drawing.Point(13, 345);
            this.chkGenerateSelfSignedCertificate.Name = "chkGenerateSelfSignedCertificate";
            this.chkGenerateSelfSignedCertificate.Properties.Caption = "Generate self-signed certificate";
            this.chkGenerateSelfSignedCertificate.Size = new System.Drawing.Size(171, 17);
            this.chkGenerateSelfSignedCertificate.TabIndex = 153;
            this.chkGenerateSelfSignedCertificate.CheckedChanged += new System.EventHandler(this.GenerateSelfSigned_CheckStateChanged);
            // 
            // lblHttpListener
            // 
            this.lblHttpListener.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblHttpListener.Location = new System.Drawing.Point(13, 61);
            this.lblHttpListener.Name = "lblHttpListener";
            this.lblHttpListener.Size = new System.Drawing.Size(171, 20);
            this.lblHttpListener.TabIndex = 155;
            this.lblHttpListener.Text = "HTTP listener";
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.ColumnCount = 3;
            this.tableLayoutPanel1.SetColumnSpan(this.tableLayoutPanel2, 2);
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 60F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 60F));
            this.tableLayoutPanel2.Controls.Add(this.cbxHttpListenerProtocol, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.txtHttpListenerHost, 1, 0);
            this.tableLayoutPanel2.Controls.Add(this.spinEditHttpListenerPort, 2, 0);
            this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel2.Location = new System.Drawing.Point(187, 58);
            this.tableLayoutPanel2.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 1;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel2.Size = new System.Drawing.Size(428, 26);
            this.tableLayoutPanel2.TabIndex = 156;
            // 
            // cbxHttpListenerProtocol
            // 
            this.cbxHttpListenerProtocol.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cbxHttpListenerProtocol.EditValue = "http";
            this.cbxHttpListenerProtocol.Location = new System.Drawing.Point(3, 3);
            this.cbxHttpListenerProtocol.Name = "cbxHttpListenerProtocol";
            this.cbxHttpListenerProtocol.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbxHttpListenerProtocol.Properties.Items.AddRange(new object[] {
            "http",
            "https"});
            this.cbxHttpListenerProtocol.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cbxHttpListenerProtocol.Size = new System.Drawing.Size(54, 20);
            this.cbxHttpListenerProtocol.TabIndex = 0;
            this.cbxHttpListenerProtocol.SelectedValueChanged += new System.EventHandler(this.cbxHttpListenerProtocol_SelectedValueChanged);
            this.cbxHttpListenerProtocol.EditValueChanged += new System.EventHandler(this.Controls_EditValueChanged);
            // 
            // txtHttpListenerHost
            // 
            this.txtHttpListenerHost.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtHttpListenerHost.EditValue = "localhost";
            this.txtHttpListenerHost.Location = new System.Drawing.Point(63, 3);
            this.txtHttpListenerHost.Name = "txtHttpListenerHost";
            this.txtHttpListenerHost.Size = new System.Drawing.Size(302, 20);
            this.txtHttpListenerHost.TabIndex = 1;
            this.txtHttpListenerHost.EditValueChanged += new System.EventHandler(this.Controls_EditValueChanged);
            // 
            // spinEditHttpListenerPort
            // 
            this.spinEditHttpListenerPort.EditValue = new decimal(new int[] {
            5000,
            0,
            0,
            0});
            this.spinEditHttpListenerPort.Location = new System.Drawing.Point(371, 3);
            this.spinEditHttpListenerPort.Name = "spinEditHttpListenerPort";
            this.spinEditHttpListenerPort.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.spinEditHttpListenerPort.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.spinEditHttpListenerPort.Properties.IsFloatValue = false;
            this.spinEditHttpListenerPort.Properties.MaskSettings.Set("mask", "d");
            this.spinEditHttpListenerPort.Properties.MaxValue = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.spinEditHttpListenerPort.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.spinEditHttpListenerPort.Size = new System.Drawing.Size(54, 20);
            this.spinEditHttpListenerPort.TabIndex = 2;
            this.spinEditHttpListenerPort.EditValueChanged += new System.EventHandler(this.Controls_EditValueChanged);
            // 
            // UCKestrelSettings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Margin = new System.Windows.Forms.Padding(6);
            this.Name = "UCKestrelSettings";
            this.Size = new System.Drawing.Size(625, 429);
            ((System.ComponentModel.ISupportInitialize)(this.pnlInformation)).EndInit();
            this.pnlInformation.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.imgInformation)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtInstallationFolder.Properties)).EndInit();
            this.tableLayoutPanelAccessUri.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txtAccessUriHost.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbxAccessUriProtocol.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkDisableConnectionStringEncryption.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditCertSubject.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkAllowInvalidCertificate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEnableClientCertificateNegotiation.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditCertStore.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditCertLocation.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkGenerateSelfSignedCertificate.Properties)).EndInit();
            this.tableLayoutPanel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cbxHttpListenerProtocol.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtHttpListenerHost.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEditHttpListenerPort.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
