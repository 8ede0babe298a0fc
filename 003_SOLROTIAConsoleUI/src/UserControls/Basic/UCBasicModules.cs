using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.Images;
using DevExpress.XtraEditors;
using SOLROTIA.Console.Common.Business.Argument;
using Daldevel.RemoteDesktopManager.Properties;
using SOLROTIA.Console.UI.Extensions;
using SOLROTIA.Console.Common.Business.Helper;

namespace SOLROTIA.Console.UI.UserControls.Basic
{
    /// <summary>
    /// Provides UI for selecting Install Modules.
    /// </summary>
    public partial class UCBasicModules : UCBaseWizardPage<BasicInstallArguments>
    {
        /// <summary>
        /// Default constructor.
        /// </summary>
        public UCBasicModules() : base("BASIC-LICENSE",
            UIResources.lblModules,
            ImageResources.GetSvgLargeImage("SOLROTIA", ImagePaletteType.Color))
        {
            InitializeComponent();
            // The gateway option is hidden when DaldevelGatewayHelper reports it already
            // installed; its Checked value can still be set through InstallGateway.
            this.chkGateway.Visible = !DaldevelGatewayHelper.IsInstalled();
            // Both captions set in the designer are replaced here with localized texts.
            this.chkGateway.Text = UIResources.lblInstallDaldevelGateway + " - " + UIResources.lblSideBySideInstallation;
            this.chkScheduler.Text = UIResources.lblInstallScheduler;
        }

        /// <summary>
        /// Occurs when the data of the control changed.
        /// </summary>
        public event System.EventHandler DataChanged;

        /// <summary>
        /// Gets the Configuration to Install Gateway is selected or not.
        /// </summary>
        public bool InstallGateway
        {
            get
            {
                // This reads the check state even when the box is hidden, so a value set earlier
                // still comes through.
                return this.chkGateway.Checked;
            }
            set
            {
                this.chkGateway.Checked = value;
            }
        }

        /// <summary>
        /// Gets the Configuration to Install Scheduler is selected or not.
        /// </summary>
        public bool InstallScheduler
        {
            get
            {
                return this.chkScheduler.Checked;
            }

            set
            {
                this.chkScheduler.Checked = value;
            }
        }

        /// <summary>
        /// Raises the <see cref="DataChanged"/> event.
        /// </summary>
        private void OnDataChanged(object sender, System.EventArgs e)
        {
            this.DataChanged?.Invoke(sender, e);
        }

        /// <summary>
        /// Called when the value of a control changed.
        /// </summary>
        private void value_EditValueChanged(object sender, System.EventArgs e)
        {
            // Unlike the certificate page, this only raises DataChanged and does not call the base
            // notification.
            this.OnDataChanged(sender, e);
        }
    }
}
