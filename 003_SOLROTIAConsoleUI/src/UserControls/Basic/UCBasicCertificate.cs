using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.Images;
using System;
using System.Collections.Generic;
using DevExpress.XtraEditors;
using SOLROTIA.Console.Common.Business.Argument;
using SOLROTIA.Console.UI.Helper;
using Daldevel.RemoteDesktopManager.Properties;
using DevExpress.XtraEditors.Controls;

namespace SOLROTIA.Console.UI.UserControls.Basic
{
    /// <summary>
    /// Provides UI for configuring the certificate for SOLROTIA installation.
    /// </summary>
    public partial class UCBasicCertificate : UCBaseWizardPage<BasicInstallArguments>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="UCBasicCertificate"/> class.
        /// </summary>
        public UCBasicCertificate() : base("BASIC-CERTIFICATE", UIResources.lblCertificate,
            ImageResources.GetSvgLargeImage("SOLROTIA", ImagePaletteType.Color))
        {
            InitializeComponent();

            // The option keys "default" and "custom" are what IsCustomCertificate compares
            // against, so renaming a key here silently disables the custom fields.
            ComboHelper.FillCombo<string>(cbxCertificateOptions, this.GetCertificateOptions());
            // Setting the value raises EditValueChanged, which runs UpdateControlsState, so the
            // custom fields start disabled.
            ComboHelper.SetValue(cbxCertificateOptions, "default");
        }

        /// <summary>
        /// Occurs when the data of the control changed.
        /// </summary>
        public event EventHandler DataChanged;

        /// <summary>
        /// Accesss uri of the certificate.
        /// </summary>
        public string AccessUri
        {
            get { return this.txtAccessUri.Text; }
            set { this.txtAccessUri.Text = value; }
        }

        /// <summary>
        /// File path of the certificate.
        /// </summary>
        public string CertificateFilePath
        {
            get { return this.txtImportFilePath.Text; }
            set { this.txtImportFilePath.Text = value; }
        }

        /// <summary>
        /// Password of the certificate.
        /// </summary>
        public string CertificatePassword
        {
            get { return this.txtCertificatePassword.Text; }
            set { this.txtCertificatePassword.Text = value; }
        }

        /// <summary>
        /// Is the control selection of the custom certificate selected.
        /// </summary>
        private bool IsCustomCertificate => string.Equals(ComboHelper.GetValue<string>(this.cbxCertificateOptions),
            "custom", StringComparison.InvariantCulture);

        /// <summary>
        /// Validate certificate configuration.
        /// </summary>
        public bool ValidateCertificate()
        {
            return this.ValidateData();
        }

        /// <inheritdoc/>
        protected override bool ValidateData()
        {
            // Only the custom option needs input: file path and access URI are mandatory, while
            // the password may stay empty.
            return !this.IsCustomCertificate || this.CheckMandatoryTextValues(new TextEdit[]
            {
                this.txtImportFilePath,
                this.txtAccessUri
            });
        }

        /// <summary>
        /// Get the certificate options values.
        /// </summary>
        private IEnumerable<(string, string)> GetCertificateOptions()
        {
            return new List<(string, string)>()
            {
                ("default", UIResources.lblDefault + " (" + UIResources.lblSelfSigned + ")"),
                ("custom", UIResources.lblCustom)
            };
        }

        /// <summary>
        /// Raises the <see cref="DataChanged"/> event.
        /// </summary>
        private void OnDataChanged(object sender, EventArgs e)
        {
            this.DataChanged?.Invoke(sender, e);
        }

        /// <summary>
        /// Display the file picked.
        /// </summary>
        private void TxtImportFilePathButtonClick(object sender, ButtonPressedEventArgs e)
        {
            if (this.openFileDialog.ShowDialog(this.ParentForm) == System.Windows.Forms.DialogResult.OK)
            {
                this.txtImportFilePath.Text = this.openFileDialog.FileName;
                // The text is set in code, so both the base notification and the DataChanged event
                // are raised here as well.
                this.CallDataChanged();
                this.OnDataChanged(sender, e);
            }
        }

        /// <summary>
        /// Update the controls enabled state.
        /// </summary>
        private void UpdateControlsState()
        {
            // Password, file and URI are enabled together only for the "custom" option.
            var isCustomCertificate = this.IsCustomCertificate;

            this.txtCertificatePassword.Enabled = isCustomCertificate;
            this.txtImportFilePath.Enabled = isCustomCertificate;
            this.txtAccessUri.Enabled = isCustomCertificate;
        }

        /// <summary>
        /// Called when the value of a control changed.
        /// </summary>
        private void value_EditValueChanged(object sender, EventArgs e)
        {
            // The state is updated before notifying, so listeners see the controls already enabled
            // or disabled for the new option.
            this.UpdateControlsState();
            this.CallDataChanged();
            this.OnDataChanged(sender, e);
        }
    }
}
