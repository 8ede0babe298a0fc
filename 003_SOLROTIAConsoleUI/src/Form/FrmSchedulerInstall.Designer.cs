namespace SOLROTIA.Console.UI.Form
{
    partial class FrmSchedulerInstall
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.ucSchedulerParameterWizardPage = new SOLROTIA.Console.UI.UserControls.UCSchedulerParameterWizardPage();
            ((System.ComponentModel.ISupportInitialize)(this.panelControlFooter)).BeginInit();
            this.SuspendLayout();
            // 
            // panelControlFooter
            // 
            this.panelControlFooter.Location = new System.Drawing.Point(0, 335);
            this.panelControlFooter.Size = new System.Drawing.Size(563, 33);
            // 
            // ucSchedulerParameterWizardPage
            // 
            this.ucSchedulerParameterWizardPage.Name = "ucSchedulerParameterWizardPage";
            // 
            // FrmSchedulerInstall
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(563, 368);
            this.MinimumSize = new System.Drawing.Size(565, 400);
            this.Name = "FrmSchedulerInstall";
            this.Text = "Install Scheduler";
            ((System.ComponentModel.ISupportInitialize)(this.panelControlFooter)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private SOLROTIA.Console.UI.UserControls.UCSchedulerParameterWizardPage ucSchedulerParameterWizardPage;
    }
}
