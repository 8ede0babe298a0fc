/*
 * Wizard page that edits the recording server's service account by delegating to an embedded
 * UCSchedulerParameters control. Arguments come in through SetParameters, which fills in a default
 * account and passes them on. Updating and validating are forwarded to the same control, and its
 * change notifications are relayed as this page's data-changed signal.
 */
using SOLROTIA.Console.Common.Business.Argument;
using SOLROTIA.Console.UI.Helper;
using SOLROTIA.Console.UI.Interfaces;
using SOLROTIA.Console.UI.Localization;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Properties;
using System;
using System.ComponentModel;

namespace SOLROTIA.Console.UI.UserControls
{
    public class UCServiceAccountRecordingInstall : UCBaseWizardPage<InstallRecordingServerArguments>
    {
        #region Fields

        private IContainer components;
        private UCSchedulerParameters ucServiceParameters;

        #endregion

        #region Properties

        public UCServiceAccountRecordingInstall() : base("RECORDINGSERVERSERVICEACCOUNT", UIResources.gbRecordingServerServiceAccount, ImageResources.GetSvgLargeImage(SvgNames.SOLROTIA))
        {
            InitializeComponent();

            // Must follow InitializeComponent, which sets this callback to null. The validity flag
            // is ignored, and the page only signals that its data changed.
            ucServiceParameters.ParametersChanged = (isValid) => CallDataChanged();
        }

        protected override void SetParameters(InstallRecordingServerArguments parameters)
        {
            base.SetParameters(parameters);
            // A null or empty account becomes "LocalSystem" before the embedded control receives
            // the arguments and before the data-changed call.
            this.parameters.ServiceAccountString = string.IsNullOrEmpty(parameters.ServiceAccountString) ? "LocalSystem" : parameters.ServiceAccountString;
            ucServiceParameters.Parameters = parameters;
            this.CallDataChanged();
        }

        protected override void UpdateParameters()
        {
            // Only the embedded control writes its fields back into the arguments; this page adds
            // nothing of its own.
            ucServiceParameters.UpdateParameters();
        }

        protected override bool ValidateData()
        {
            return ucServiceParameters.ValidateData();
        }

        #endregion

        #region IDisposable

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();

            base.Dispose(disposing);
        }

        #endregion

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.ucServiceParameters = new UCSchedulerParameters();
            this.SuspendLayout();
            // 
            // ucServiceParameters
            // 
            this.ucServiceParameters.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ucServiceParameters.Location = new System.Drawing.Point(0, 0);
            this.ucServiceParameters.Name = "ucServiceParameters";
            this.ucServiceParameters.Parameters = null;
            this.ucServiceParameters.ParametersChanged = null;
            this.ucServiceParameters.Size = new System.Drawing.Size(439, 150);
            this.ucServiceParameters.TabIndex = 0;
            // 
            // UCRecordingServerServiceWizardPage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ucServiceParameters);
            this.Name = "UCRecordingServerServiceWizardPage";
            this.Size = new System.Drawing.Size(439, 150);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
