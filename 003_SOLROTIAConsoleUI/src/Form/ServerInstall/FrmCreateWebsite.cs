/*
 * Dialog that collects a new website's name and one binding (protocol, IP address, port, host name
 * and SSL certificate). The constructor fills the IP and certificate lists, and Shown copies the
 * public properties into the controls, so callers set those properties before showing the form. On
 * OK the controls are copied back into the properties and, unless SkipValidation is set, checked;
 * any check that fails sets DialogResult to None to stop the dialog from closing. SetControlState
 * runs on edits to enable OK and to show the certificate picker only for https.
 */
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography.X509Certificates;
using System.Windows.Forms;
using SOLROTIA.Console.Common.Business.Helper;
using SOLROTIA.Console.UI.Helper;
using SOLROTIA.Console.Common.Business.Helper.IIS;
using Daldevel.RemoteDesktopManager.Properties;

namespace SOLROTIA.Console.UI.Form.ServerInstall
{
    public partial class FrmCreateWebsite : Base.FrmBaseOkDialog
    {
        /// <summary>
        /// These defaults match the designer's initial values; "*" is the value of the "All
        /// Unassigned" entry added by FillIpAddress.
        /// </summary>
        public string IpAddress { get; set; } = "*";
        public int Port { get; set; } = 443;
        public string Protocol { get; set; } = "https";

        public FrmCreateWebsite()
        {
            HeaderText = UIResources.lblCreateWebsite;
            OkClick += ButOk_Click;

            // FillIpAddress resolves the local host name through DNS, so opening the dialog
            // performs a network lookup.
            FillIpAddress();
            FillCertificate();
        }

        public string CertificateThumbprint { get; set; }
        public string HostName { get; set; }
        public bool SkipValidation { get; set; }
        public string WebsiteName { get; set; }

        protected override void OnInitializingComponent()
        {
            base.OnInitializingComponent();

            InitializeComponent();
        }

        /// <summary>
        /// Uses the friendly name when it is not blank; otherwise falls back to the simple name
        /// taken from the certificate subject.
        /// </summary>
        internal static string GetDisplayName(X509Certificate2 certificate)
        {
            if (!string.IsNullOrWhiteSpace(certificate.FriendlyName))
            {
                return certificate.FriendlyName;
            }

            return certificate.GetNameInfo(X509NameType.SimpleName, false);
        }

        private void ButOk_Click(object sender, System.EventArgs e)
        {
            // The properties must be filled first because the three validators read them rather
            // than the controls.
            WebsiteName = this.txtSiteName.Text;
            this.Protocol = this.cbxProtocol.EditValue?.ToString();
            this.IpAddress = this.cbxIpAddress.EditValue as string ?? this.cbxIpAddress.GetValue<string>();
            this.Port = (int)this.txtPort.Value;
            this.HostName = this.txtHostName.Text;
            this.CertificateThumbprint = this.cbxCertificate.GetValue<string>();

            if (SkipValidation)
            {
                return;
            }

            // Every validator runs in turn, and each one that fails shows its own message before
            // setting DialogResult to None.
            ValidateSiteName();
            ValidateIpAddress();
            ValidateBinding();
        }

        private void CbxProtocol_EditValueChanged(object sender, System.EventArgs e)
        {
            // Changing the protocol overwrites any custom port: "https" gives 443 and any other
            // value gives 80.
            this.txtPort.EditValue = this.cbxProtocol.EditValue.Equals("https") ? 443 : 80;
            SetControlState();
        }

        private void Control_EditValueChanged(object sender, System.EventArgs e)
        {
            SetControlState();
        }

        private void FillCertificate()
        {
            // The first entry has a null value, so a null CertificateThumbprint means the user
            // chose to create a self-signed certificate.
            var certificates = new List<(string Value, string Display)>()
            {
                (null, $"Create Self-Signed Certificate")
            };

            certificates.AddRange(new CertificateHelper().Certificates.Select(c => (Value: c.Item3.Thumbprint, Display: GetDisplayName(c.Item3))));
            this.cbxCertificate.FillCombo(certificates);
        }

        private void FillIpAddress()
        {
            var ipAddresses = new List<(string Value, string Display)>()
            {
                ("*", $"All Unassigned")
            };

            // Only IPv4 addresses are offered; IPv6 addresses of the host are filtered out.
            ipAddresses.AddRange(Dns.GetHostEntry(Dns.GetHostName()).AddressList.Where(ip => ip.AddressFamily == AddressFamily.InterNetwork).Select(ip => (Value: ip.ToString(), Display: ip.ToString())));
            this.cbxIpAddress.FillCombo(ipAddresses);
        }

        private void FrmCreateWebsite_Shown(object sender, System.EventArgs e)
        {
            // When no WebsiteName was supplied, a fixed default name is shown instead.
            this.txtSiteName.Text = WebsiteName ?? "BRAROVAN";
            this.cbxProtocol.EditValue = Protocol;
            this.cbxIpAddress.SetValue(IpAddress);
            this.txtPort.EditValue = Port;
            this.txtHostName.Text = HostName;
            this.cbxCertificate.SetValue(CertificateThumbprint);
            SetControlState();
        }

        private void SetControlState()
        {
            // OK needs a non-blank site name and, unless SkipValidation is set, non-blank IP text.
            this.butOk.Enabled = !string.IsNullOrWhiteSpace(this.txtSiteName.Text) && (SkipValidation || (!string.IsNullOrWhiteSpace(this.cbxIpAddress.Text)));

            var isSecured = this.cbxProtocol.EditValue?.ToString() == "https"; 

            this.lblCertificate.Visible = isSecured;
            this.cbxCertificate.Visible = isSecured;
        }

        private void ValidateBinding()
        {
            var iisHelper = new IISHelper();

            // An address and port already in use are not an error: the user is asked, and any
            // answer other than Yes keeps the dialog open.
            if (iisHelper.BindingIsUsed(this.Protocol, this.IpAddress, this.Port, this.HostName))
            {
                if (MessageHelper.Confirmation(this, MsgResources.TheBindingInformationIsAssignedToAnotherSiteAreYouSureYouWantToAddThisDuplicateBinding) != DialogResult.Yes)
                {
                    this.DialogResult = DialogResult.None;
                    return;
                }
            }
        }

        private void ValidateIpAddress()
        {
            // "*" is accepted as is; any other value must parse as an IPv4 or IPv6 address.
            if (this.IpAddress != "*" && !IPAddress.TryParse(this.IpAddress, out var ipAddress))
            {
                MessageHelper.Error(this, MsgResources.TheSpecifiedIPAddressIsInvalidSpecifyAValidIPAddress, false);
                this.DialogResult = DialogResult.None;
                return;
            }
        }

        private void ValidateSiteName()
        {
            var invalidCharacters = IISHelper.InvalidWebSiteNameCharacters;

            // A name containing any one of the listed characters is rejected.
            if (invalidCharacters.Any(c => this.WebsiteName.Contains(c)))
            {
                MessageHelper.Error(this, string.Format(MsgResources.TheNameCannotContainAnyOfTheFollowingCharacters, string.Join(", ", invalidCharacters)), false);
                this.DialogResult = DialogResult.None;
            }

            if (new IISHelper().SiteExist(this.WebsiteName))
            {
                MessageHelper.Error(this, MsgResources.TheSpecifiedSiteNameAlreadyExistsSpecifyAValidSiteName, false);
                this.DialogResult = DialogResult.None;
                return;
            }
        }
    }
}
