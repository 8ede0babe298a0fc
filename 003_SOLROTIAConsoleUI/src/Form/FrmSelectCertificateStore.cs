using System;
using System.Security.Cryptography.X509Certificates;
using Daldevel.RemoteDesktopManager.Properties;
using SOLROTIA.Console.UI.Form.Base;
using SOLROTIA.Console.UI.Helper;

namespace SOLROTIA.Console.UI.Form
{
    /// <summary>
    /// Picks a certificate store by location and name. CertificateStore stays null unless OK is
    /// clicked; the certificate itself is then chosen with WindowsCertificateStoreUtils.
    /// </summary>
    public partial class FrmSelectCertificateStore : FrmBaseOkDialog
    {
        public FrmSelectCertificateStore()
        {
            HeaderText = UIResources.lblSelectCertificateStore;
            // Server certificates usually live in the machine's personal store.
            cbxStoreLocation.FillEnumCombo(StoreLocation.LocalMachine);
            cbxStoreName.FillEnumCombo(StoreName.My);
            OkClick += ButOk_Click;
        }

        public X509Store CertificateStore { get; private set; }

        protected override void OnInitializingComponent()
        {
            base.OnInitializingComponent();
            InitializeComponent();
        }

        private void ButOk_Click(object sender, EventArgs e)
        {
            CertificateStore = new X509Store(cbxStoreName.GetValue<StoreName>(), cbxStoreLocation.GetValue<StoreLocation>());
        }
    }
}
