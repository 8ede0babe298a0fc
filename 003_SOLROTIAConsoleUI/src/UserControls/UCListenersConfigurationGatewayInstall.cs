/*
 * Builds and validates the gateway listener settings in a wizard page: the external access URL,
 * the HTTP and TCP listener ports, and the certificate used when the HTTP listener runs over
 * https. SetParameters copies the arguments object into the controls, and UpdateParameters writes
 * them back. Edit handlers keep related controls consistent: the external protocol sets the port
 * default and can force the listener protocol. The listener protocol and the certificate file type
 * decide which certificate fields are enabled. Every change ends in CallDataChanged, and
 * ValidateData decides whether the page is complete.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using SOLROTIA.Console.Common.Business.Action.DaldevelGateway;
using SOLROTIA.Console.Common.Business.Argument.DaldevelGateway;
using SOLROTIA.Console.Common.Business.Helper;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Properties;

namespace SOLROTIA.Console.UI.UserControls
{
    public partial class UCListenersConfigurationGatewayInstall : UCBaseWizardPage<InstallDaldevelGatewayArguments>
    {
        #region Properties
        public string ExternalUrl
        {
            get
            {
                string externalUrl = null;

                if (!string.IsNullOrWhiteSpace(txtExternalUrlHost.Text))
                {
                    externalUrl = cbxExternalUrlProtocol.Text + "://" + txtExternalUrlHost.Text + ":" + seExternalUrlPort.Value;
                }

                return externalUrl;
            }
        }

        /// <summary>
        /// The designer limits the spin editor to whole numbers up to 65536, so the cast to int
        /// cannot overflow.
        /// </summary>
        public int HttpListenerPort => (int)seHttpListenerPort.Value;
        #endregion

        #region Constructors
        public UCListenersConfigurationGatewayInstall() : base("Gateway-Listeners-Configuration", UIResources.lblDaldevelGatewayListeners, ImageResources.GetSvgLargeImage(SvgNames.DaldevelGateway))
        {
            InitializeComponent();

            imgInformation.Image = ImageResources.SectionInformationLarge;

            // The listener defaults are set before UpdateControlsState runs, so a fresh page shows
            // usable ports.
            seHttpListenerPort.EditValue = DaldevelGatewayServiceInfo.DefaultHttpListenerPort;
            seTcpListenerPort.EditValue = DaldevelGatewayServiceInfo.DefaultTcpListenerPort;

            // Replaces the designer's port of 0 with the default for the designer's initial
            // external protocol, "https".
            UpdateExternalUrlPort();
            UpdateControlsState();
        }
        #endregion

        #region Methods Base Overrides
        protected override void SetParameters(InstallDaldevelGatewayArguments parameters)
        {
            base.SetParameters(parameters);

            seHttpListenerPort.Value = this.parameters.GatewayHttpListenerPort;
            seTcpListenerPort.Value = this.parameters.GatewayTcpListenerPort;

            // The protocol is assigned before the port because its change handler resets the port
            // to the protocol default. Assigning the port last keeps the parsed value.
            try
            {
                Uri uri = new Uri(this.parameters.GatewayExternalUrl);

                cbxExternalUrlProtocol.Text = uri.Scheme;
                txtExternalUrlHost.Text = uri.Host;
                seExternalUrlPort.Value = uri.Port;
            }
            catch
            {
                // Reached when the stored URL is null or cannot be parsed, since the Uri
                // constructor throws in both cases. The page then falls back to https with an
                // empty host.
                cbxExternalUrlProtocol.Text = "https";
                txtExternalUrlHost.Text = null;
                seExternalUrlPort.Text = DaldevelGatewayHelper.GetProtocolDefaultPort(cbxExternalUrlProtocol.Text);
            }

            // With https off, the certificate fields are cleared rather than loaded, matching the
            // nulls UpdateParameters stores.
            var listenerEnableHttps = this.parameters.GatewayListenerEnableHttps;

            cbxHttpListenerProtocol.Text = listenerEnableHttps ? "https" : "http";
            txtCertificateFilePath.Text = listenerEnableHttps ? this.parameters.GatewayCertificateFilePath : null;
            txtCertificatePassword.Text = listenerEnableHttps ? this.parameters.GatewayCertificatePassword : null;
            txtCertificatePrivateKeyFilePath.Text = listenerEnableHttps ? this.parameters.GatewayCertificatePrivateKeyFilePath : null;

            CallDataChanged(true);
        }

        protected override void UpdateParameters()
        {
            // Parameters stay null until SetParameters has run, so earlier calls do nothing.
            if (parameters == null)
            {
                return;
            };

            parameters.GatewayHttpListenerPort = (int)seHttpListenerPort.Value;
            parameters.GatewayTcpListenerPort = (int)seTcpListenerPort.Value;

            parameters.GatewayExternalUrl = ExternalUrl;
            bool httpsEnabled = DaldevelGatewayHelper.IsProtocolHttps(cbxHttpListenerProtocol.Text);
            parameters.GatewayListenerEnableHttps = httpsEnabled;
            // Certificate values are only persisted for an https listener. Switching to http
            // discards them on the next update.
            parameters.GatewayCertificateFilePath = httpsEnabled ? txtCertificateFilePath.Text : null;
            parameters.GatewayCertificatePassword = httpsEnabled ? txtCertificatePassword.Text : null;
            parameters.GatewayCertificatePrivateKeyFilePath = httpsEnabled ? txtCertificatePrivateKeyFilePath.Text : null;
        }
        #endregion

        #region Private Events callback
        private void CbxExternalUrlProtocol_EditValueChanged(object sender, EventArgs e)
        {
            UpdateExternalUrlPort();
            UpdateHttpListenerProtocol();

            CallDataChanged();
        }

        /// <summary>
        /// Overwrites any port the user typed each time the external protocol changes.
        /// </summary>
        private void UpdateExternalUrlPort()
        {
            seExternalUrlPort.EditValue = DaldevelGatewayHelper.GetProtocolDefaultPort(cbxExternalUrlProtocol.EditValue as string);
        }

        private void CbxHttpListenerProtocol_EditValueChanged(object sender, EventArgs e)
        {
            UpdateControlsState();
            CallDataChanged();
        }

        /// <summary>
        /// The certificate path is editable only for https. Once a path is set, a PFX file enables
        /// the password and disables the key file, and any other file does the reverse. A blank
        /// path, or http, disables both.
        /// </summary>
        private void UpdateControlsState()
        {
            var httpsEnabled = DaldevelGatewayHelper.IsProtocolHttps(cbxHttpListenerProtocol.EditValue as string);

            txtCertificateFilePath.Enabled = httpsEnabled;
            if (httpsEnabled && !string.IsNullOrWhiteSpace(txtCertificateFilePath.Text))
            {
                bool pfxFile = DaldevelGatewayHelper.IsPfxFile(txtCertificateFilePath.Text);

                txtCertificatePassword.Enabled = pfxFile;
                txtCertificatePrivateKeyFilePath.Enabled = !pfxFile;
            }
            else
            {
                txtCertificatePassword.Enabled = false;
                txtCertificatePrivateKeyFilePath.Enabled = false;
            }
        }

        /// <summary>
        /// Nothing changes when the dialog is cancelled. Setting the path fires its edit handler,
        /// which re-evaluates which certificate fields are enabled.
        /// </summary>
        private void TxtCertificateFilePath_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            if (ofdCertificateFile.ShowDialog(ParentForm) == DialogResult.OK)
            {
                SetCertificateFilePathValue(ofdCertificateFile.FileName);

                CallDataChanged();
            }
        }

        private void SetCertificateFilePathValue(string filePath)
        {
            txtCertificateFilePath.Text = filePath;
            // The tooltip repeats the path so a long value is readable when the box truncates it.
            txtCertificateFilePath.ToolTip = filePath;
        }

        private void TxtCertificatePrivateKeyFilePath_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            if (ofdCertificatePrivateKeyFile.ShowDialog(ParentForm) == DialogResult.OK)
            {
                SetCertificatePrivateKeyFilePathValue(ofdCertificatePrivateKeyFile.FileName);

                CallDataChanged();
            }
        }

        private void SetCertificatePrivateKeyFilePathValue(string filePath)
        {
            txtCertificatePrivateKeyFilePath.Text = filePath;
            txtCertificatePrivateKeyFilePath.ToolTip = filePath;
        }

        private void ControlEdit_EditValueChanged(object sender, EventArgs e)
        {
            CallDataChanged();
        }
        #endregion

        #region Methods
        /// <summary>
        /// A non-https external URL locks the listener to http. Assigning its value fires
        /// CbxHttpListenerProtocol_EditValueChanged, which in turn disables the certificate fields.
        /// </summary>
        private void UpdateHttpListenerProtocol()
        {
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

        /// <summary>
        /// The page is valid only when ExternalUrl is non-null. For an https listener, the
        /// certificate must also pass ValidateCertificateData.
        /// </summary>
        protected override bool ValidateData()
        {
            bool isValid = ExternalUrl != null;

            if (DaldevelGatewayHelper.IsProtocolHttps(cbxHttpListenerProtocol.Text))
            {
                isValid &= ValidateCertificateData();
            }

            return isValid;
        }

        /// <summary>
        /// A blank certificate path fails. A PFX file requires the password, and any other file
        /// requires the private key path.
        /// </summary>
        private bool ValidateCertificateData()
        {
            bool isValid = false;

            if (!string.IsNullOrWhiteSpace(txtCertificateFilePath.Text))
            {
                if (DaldevelGatewayHelper.IsPfxFile(txtCertificateFilePath.Text))
                {
                    isValid = CheckMandatoryTextValues(new TextEdit[] { txtCertificatePassword });
                }
                else
                {
                    isValid = CheckMandatoryTextValues(new TextEdit[] { txtCertificatePrivateKeyFilePath });
                }
            }

            return isValid;
        }

        private void TxtCertificateFilePath_EditValueChanged(object sender, EventArgs e)
        {
            UpdateControlsState();

            CallDataChanged();
        }
        #endregion

        /// <summary>
        /// Marks the link visited, then opens the deployment documentation with the system's
        /// default handler.
        /// </summary>
        private void lblDaldevelGatewayDocumentation_HyperlinkClick(object sender, HyperlinkClickEventArgs e)
        {
            lblDaldevelGatewayDocumentation.LinkVisited = true;
            Process.Start("https://docs.gateway-product.example/redirection/gateway-deployment");
        }
    }
}
