/*
 * Wizard page for the scheduler service part of an install: it hosts a UCSchedulerParameters child
 * that is handed the same InstallArguments object, and it relays the child's change notifications
 * to the page. On update it has the child write its edits, then copies the service account fields
 * into the arguments or clears them. Moving on needs the base check, a possible confirmation about
 * config encryption for the service account, and the child's own parameter check.
 */
using DevExpress.XtraEditors;
using SOLROTIA.Console.Common.Business.Argument;
using SOLROTIA.Console.Common.Business.Helper;
using SOLROTIA.Console.UI.Helper;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Properties;
using Daldevel.Utils;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SOLROTIA.Console.UI.UserControls
{
    public partial class UCSchedulerInstallation : UCBaseWizardPage<InstallArguments>
    {
        public UCSchedulerInstallation() : base(UIPageType.SCHEDULERSERVICE, Daldevel.RemoteDesktopManager.Properties.UIResources.lblSchedulerStatus,
            Daldevel.RemoteDesktopManager.Managers.ImageResources.GetSvgLargeImage(SvgNames.SOLROTIA))
        {       
            InitializeComponent();
            // The child's isValid flag is ignored; any change simply makes the page raise its
            // data-changed notification again.
            UCSchedulerParameters.ParametersChanged = (isValid) => CallDataChanged();
            imgInformation.Image = Daldevel.RemoteDesktopManager.Managers.ImageResources.GetSvgLargeImage(SvgNames.Information, Daldevel.Images.ImagePaletteType.Error);
        }

        /// <summary>
        /// Because of the short-circuit, the confirmation dialog in ValidateServiceAccount can only
        /// appear once the base check has passed.
        /// </summary>
        public override bool CanMoveNext() => base.CanMoveNext() && this.ValidateSchedulerInstall();

        protected sealed override void SetParameters(InstallArguments installParameters)
        {
            base.SetParameters(installParameters);
            UCSchedulerParameters.Parameters = installParameters;
            UCSchedulerParameters.SetEnabledState(true);
            this.CallDataChanged(true);
        }

        protected override void UpdateParameters()
        {
            // Nothing is copied until SetParameters has supplied an arguments object.
            if (this.parameters is null)
            {
                return;
            }

            // The child writes its edits before its Parameters are read below.
            UCSchedulerParameters.UpdateParameters();

            if (parameters.InstallScheduler)
            {
                var ucSchedulerParameters = UCSchedulerParameters.Parameters;

                parameters.ServiceAccountString = ucSchedulerParameters.ServiceAccountString;
                parameters.ServicePassword = ucSchedulerParameters.ServicePassword;
                parameters.ServiceUserName = ucSchedulerParameters.ServiceUserName;
            }
            else
            {
                // With the scheduler not being installed, any credentials entered earlier are
                // dropped.
                parameters.ServiceAccountString = null;
                parameters.ServicePassword = null;
                parameters.ServiceUserName = null;
            }
        }

        protected override bool ValidateData() => UCSchedulerParameters.ValidateData();

        private bool ValidateSchedulerInstall()
        {
            // If the user declines the confirmation, the child's parameter check is never run.
            return this.ValidateServiceAccount() && UCSchedulerParameters.ValidateParameters();
        }
        private bool ValidateServiceAccount()
        {
            // Encryption counts as enabled when DisableEncryptConfig is false.
            if (ServiceHelper.IsEncryptionConfirmationRequired(parameters.InstallVersion, !parameters.DisableEncryptConfig, parameters.ServiceAccount, out string message))
            {
                var result = MessageHelper.Confirmation(this.ParentForm, message);
                if (result != DialogResult.Yes)
                    return false;

                // Accepting the confirmation turns off config encryption, so the next check is
                // made with encryption disabled.
                parameters.DisableEncryptConfig = true;
            }
            return true;
        }
    }
}
