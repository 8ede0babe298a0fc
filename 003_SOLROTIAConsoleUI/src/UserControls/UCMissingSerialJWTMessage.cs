/*
 * A wizard page that shows one fixed message about licenses missing JWT tokens and never lets the
 * user move past it.
 */
using Daldevel;
using Daldevel.Images;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Properties;
using System.Windows.Forms;
using System.Drawing;
 
namespace SOLROTIA.Console.UI.UserControls
{
    public class UCMissingSerialJWTMessage : UCBaseUniversalWizardPage
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label lblSomeLicensesAreMissingJWTTokensPleaseImportThemBeforeUpdatingTheServer;

        public UCMissingSerialJWTMessage() : base("Add-Missing-JWT", UIResources.lblMissingLicenseJWTTokens, ImageResources.GetSvgLargeImage(SvgNames.SOLROTIA, ImagePaletteType.Color))
        {
            InitializeComponent();
        }
        /// <summary>
        /// Returns false on every call, so this page never reports that the wizard may advance.
        /// </summary>
        public override bool CanMoveNext()
        {
            return false;
        }
        /// <summary>
        /// Disposes the designer container only on explicit disposal, then lets the base class
        /// release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
                this.components.Dispose();
            base.Dispose(disposing);
        }
        private void InitializeComponent()
        {
            this.lblSomeLicensesAreMissingJWTTokensPleaseImportThemBeforeUpdatingTheServer = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lblSomeLicensesAreMissingJWTTokensPleaseImportThemBeforeUpdatingTheServer
            // 
            this.lblSomeLicensesAreMissingJWTTokensPleaseImportThemBeforeUpdatingTheServer.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblSomeLicensesAreMissingJWTTokensPleaseImportThemBeforeUpdatingTheServer.Location = new System.Drawing.Point(0, 0);
            this.lblSomeLicensesAreMissingJWTTokensPleaseImportThemBeforeUpdatingTheServer.Name = "lblSomeLicensesAreMissingJWTTokensPleaseImportThemBeforeUpdatingTheServer";
            this.lblSomeLicensesAreMissingJWTTokensPleaseImportThemBeforeUpdatingTheServer.Size = new System.Drawing.Size(534, 15);
            this.lblSomeLicensesAreMissingJWTTokensPleaseImportThemBeforeUpdatingTheServer.TabIndex = 0;
            this.lblSomeLicensesAreMissingJWTTokensPleaseImportThemBeforeUpdatingTheServer.Text = "Some licenses are missing JWT tokens. Please import them before updating the serve" +
                "r.";
            this.lblSomeLicensesAreMissingJWTTokensPleaseImportThemBeforeUpdatingTheServer.TextAlign = ContentAlignment.TopCenter;
            // 
            // UCMissingSerialJWTMessage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lblSomeLicensesAreMissingJWTTokensPleaseImportThemBeforeUpdatingTheServer);
            this.Name = "UCMissingSerialJWTMessage";
            this.Size = new System.Drawing.Size(534, 173);
            this.ResumeLayout(false);
        }
    }
}
