using SOLROTIA.Console.Common.Business.Argument;
using SOLROTIA.Console.Common.Business.Helper;
using SOLROTIA.Console.UI.Helper;
using System;
using System.Windows.Forms;

namespace SOLROTIA.Console.UI.UserControls
{
    public class UCSchedulerParameterWizardPage : UCBaseWizardPage<InstallSchedulerArguments>
    {
        private System.ComponentModel.IContainer components = null;

        private UCSchedulerParameters UCSchedulerParameters;

        public UCSchedulerParameterWizardPage()
            : base("SCHEDULERSERVICE", Daldevel.RemoteDesktopManager.Properties.UIResources.lblSchedulerStatus, Daldevel.RemoteDesktopManager.Managers.ImageResources.GetSvgLargeImage("SOLROTIA"))
        {
            InitializeComponent();

            UCSchedulerParameters.ParametersChanged = (isValid) => CallDataChanged();
        }

        public Boolean EncryptedConfiguration { get; set; }

        public String Version { get; set; }

        public override Boolean CanMoveNext()
        {
            return base.CanMoveNext() && ValidateServiceAccount();
        }

        protected sealed override void SetParameters(InstallSchedulerArguments installSchedulerArguments)
        {
            base.SetParameters(installSchedulerArguments);

            UCSchedulerParameters.Parameters = installSchedulerArguments;

            CallDataChanged(true);
        }

        protected override void UpdateParameters()
        {
            UCSchedulerParameters.UpdateParameters();
        }

        protected override Boolean ValidateData()
        {
            return UCSchedulerParameters.ValidateData();
        }

        private Boolean ValidateServiceAccount()
        {
            if (ServiceHelper.IsEncryptionConfirmationRequired(Version, EncryptedConfiguration, parameters.ServiceAccount, out var message))
            {
                if (MessageHelper.Confirmation(ParentForm, message) != DialogResult.Yes)
                {
                    return false;
                }
            }

            return true;
        }

        protected override void Dispose(Boolean disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.UCSchedulerParameters = new SOLROTIA.Console.UI.UserControls.UCSchedulerParameters();
            this.SuspendLayout();
            this.UCSchedulerParameters.Dock = System.Windows.Forms.DockStyle.Fill;
            this.UCSchedulerParameters.Location = new System.Drawing.Point(0, 0);
            this.UCSchedulerParameters.Name = "UCSchedulerParameters";
            this.UCSchedulerParameters.Parameters = null;
            this.UCSchedulerParameters.ParametersChanged = null;
            this.UCSchedulerParameters.Size = new System.Drawing.Size(349, 156);
            this.UCSchedulerParameters.TabIndex = 0;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.UCSchedulerParameters);
            this.Name = "UCSchedulerParameterWizardPage";
            this.Size = new System.Drawing.Size(349, 156);
            this.ResumeLayout(false);
        }
    }
}
