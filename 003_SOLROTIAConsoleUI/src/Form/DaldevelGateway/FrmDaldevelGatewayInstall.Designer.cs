namespace SOLROTIA.Console.UI.Form.DaldevelGateway;

partial class FrmDaldevelGatewayInstall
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
        this.ucListenersConfigurationGatewayInstall = new SOLROTIA.Console.UI.UserControls.DaldevelGateway.UCListenersConfigurationGatewayInstall();
        this.ucKeyPairConfigGatewayInstall = new SOLROTIA.Console.UI.UserControls.DaldevelGateway.UCKeyPairConfigGatewayInstall();
        ((System.ComponentModel.ISupportInitialize)(this.panelControlFooter)).BeginInit();
        this.SuspendLayout();
        // 
        // panelControlFooter
        // 
        this.panelControlFooter.Location = new System.Drawing.Point(0, 495);
        this.panelControlFooter.Size = new System.Drawing.Size(623, 33);
        // 
        // ucInstallerSourceGatewayInstall
        // 
        this.ucInstallerSourceGatewayInstall.Name = "ucInstallerSourceGatewayInstall";
        // 
        // ucListenersConfigurationGatewayInstall
        // 
        this.ucListenersConfigurationGatewayInstall.Name = "ucListenersConfigurationGatewayInstall";
        // 
        // ucKeyPairConfigGatewayInstall
        // 
        this.ucKeyPairConfigGatewayInstall.Name = "ucKeyPairConfigGatewayInstall";
        // 
        // FrmDaldevelGatewayInstall
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.ClientSize = new System.Drawing.Size(623, 528);
        this.MinimumSize = new System.Drawing.Size(625, 560);
        this.Name = "FrmDaldevelGatewayInstall";
        this.Text = "Install Daldevel Gateway";
        ((System.ComponentModel.ISupportInitialize)(this.panelControlFooter)).EndInit();
        this.ResumeLayout(false);
        this.PerformLayout();
    }

    private SOLROTIA.Console.UI.UserControls.DaldevelGateway.UCInstallerSourceGatewayInstall ucInstallerSourceGatewayInstall;
    private SOLROTIA.Console.UI.UserControls.DaldevelGateway.UCListenersConfigurationGatewayInstall ucListenersConfigurationGatewayInstall;
    private SOLROTIA.Console.UI.UserControls.DaldevelGateway.UCKeyPairConfigGatewayInstall ucKeyPairConfigGatewayInstall;
}
