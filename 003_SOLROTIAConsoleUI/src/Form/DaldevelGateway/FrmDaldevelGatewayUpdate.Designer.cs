namespace SOLROTIA.Console.UI.Form.DaldevelGateway;

partial class FrmDaldevelGatewayUpdate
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
        this.ucInstallerSourceGatewayInstall = new SOLROTIA.Console.UI.UserControls.DaldevelGateway.UCInstallerSourceGatewayInstall();
        ((System.ComponentModel.ISupportInitialize)(this.panelControlFooter)).BeginInit();
        this.SuspendLayout();
        // 
        // panelControlFooter
        // 
        this.panelControlFooter.Location = new System.Drawing.Point(0, 335);
        this.panelControlFooter.Size = new System.Drawing.Size(563, 33);
        // 
        // ucInstallerSourceGatewayInstall
        // 
        this.ucInstallerSourceGatewayInstall.Name = "ucInstallerSourceGatewayInstall";
        // 
        // FrmDaldevelGatewayUpdate
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.ClientSize = new System.Drawing.Size(563, 368);
        this.MinimumSize = new System.Drawing.Size(565, 400);
        this.Name = "FrmDaldevelGatewayUpdate";
        this.Text = "Update Daldevel Gateway";
        ((System.ComponentModel.ISupportInitialize)(this.panelControlFooter)).EndInit();
        this.ResumeLayout(false);
        this.PerformLayout();
    }

    private SOLROTIA.Console.UI.UserControls.DaldevelGateway.UCInstallerSourceGatewayInstall ucInstallerSourceGatewayInstall;
}
