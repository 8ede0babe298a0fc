/*
 * Shows an AdvancedSettings object in a dialog of check boxes, a text box and integer spinners,
 * then on OK builds a new AdvancedSettings from the edited controls into the public field. The
 * object passed in is only read, never changed.
 */
using Daldevel.RemoteDesktopManager.Properties;
using SOLROTIA.Console.UI.Business.Models;
using SOLROTIA.Console.UI.Form.Base;
using System;

namespace SOLROTIA.Console.UI.Form.Database_Information
{
    public partial class FrmAdvancedSettings : FrmBaseOkDialog
    {
        /// <summary>
        /// Stays null until the OK handler has run.
        /// </summary>
        public AdvancedSettings AdvancedSettings;
        /// <summary>
        /// The controls are filled before the OK handler is attached, so InitializeComponent must
        /// already have run through OnInitializingComponent.
        /// </summary>
        public FrmAdvancedSettings(AdvancedSettings settings)
        {
            HeaderText = UIResources.lblSQLServer;
            AssignInitialValues(settings);
            OkClick += SetAdvancedSettings;
        }

        protected override void OnInitializingComponent()
        {
            base.OnInitializingComponent();
            InitializeComponent();
        }

        private void AssignInitialValues(AdvancedSettings settings)
        {
            checkEditEncryptedConnection.Checked = settings.UseEncryptedConnection;
            checkEditTrustServerCertificate.Checked = settings.TrustServerCertificate;
            textEditFailoverPartner.Text = settings.FailoverPartner;
            spinEditMinPoolSize.Value = settings.MinPoolSize;
            spinEditMaxPoolSize.Value = settings.MaxPoolSize;
            spinEditRetryCount.Value = settings.RetryCount;
            spinEditRetryInterval.Value = settings.RetryInterval;
            spinEditTimeout.Value = settings.Timeout;
        }

        /// <summary>
        /// Spinner values are decimals cast to int, dropping any fraction. After closing, the
        /// handler detaches itself, so it runs at most once per subscription.
        /// </summary>
        private void SetAdvancedSettings(object o, EventArgs e)
        {
            AdvancedSettings = new AdvancedSettings
            {
                UseEncryptedConnection = checkEditEncryptedConnection.Checked,
                TrustServerCertificate = checkEditTrustServerCertificate.Checked,
                FailoverPartner = textEditFailoverPartner.Text,
                MinPoolSize = (int)spinEditMinPoolSize.Value,
                MaxPoolSize = (int)spinEditMaxPoolSize.Value,
                RetryCount = (int)spinEditRetryCount.Value,
                RetryInterval = (int)spinEditRetryInterval.Value,
                Timeout = (int)spinEditTimeout.Value
            };
            Close();
            OkClick -= SetAdvancedSettings;
        }
    }
}
