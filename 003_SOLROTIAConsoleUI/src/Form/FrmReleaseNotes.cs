/*
 * Dialog that shows the release notes at a given URL in an embedded browser control, with only a
 * Close button in the footer.
 */
using System.Drawing;
using SOLROTIA.Console.UI.UserControls;

namespace SOLROTIA.Console.UI.Form;

public class FrmReleaseNotes : Base.FrmBaseOkDialog
{
    private readonly string changeUrl;
    private System.ComponentModel.IContainer components = null;
    private UCReleaseNotes ucReleaseNotes;

    public FrmReleaseNotes(string changeUrl)
    {
        this.changeUrl = changeUrl;
        this.HeaderLogo = Helper.ImageResourcesHelper.GetDashboardLarge("CheckVersion");
        this.HeaderText = Daldevel.RemoteDesktopManager.Properties.UIResources.lblReleaseNotes;
        // Ok is hidden and the cancel button relabelled Close, so the dialog can only be
        // dismissed.
        this.butOk.Visible = false;
        this.CancelButtonCaption = Daldevel.RemoteDesktopManager.Properties.UIResources.lblClose;
        // Needs ucReleaseNotes to exist already, which InitializeComponent, called from
        // OnInitializingComponent, provides.
        ucReleaseNotes.InitializeBrowser(this.changeUrl);
    }

    protected override void OnInitializingComponent()
    {
        base.OnInitializingComponent();
        this.InitializeComponent();
    }

    private void InitializeComponent()
    {
        this.components = new System.ComponentModel.Container();
        this.ucReleaseNotes = new UserControls.UCReleaseNotes();
        ((System.ComponentModel.ISupportInitialize)(this.panelControlFooter)).BeginInit();
        this.SuspendLayout();
        // 
        // panelControlFooter
        // 
        this.panelControlFooter.Location = new System.Drawing.Point(0, 417);
        this.panelControlFooter.Size = new System.Drawing.Size(800, 33);
        // 
        // butOptions
        // 
        this.butOptions.Size = new System.Drawing.Size(24, 27);
        // 
        // ucReleaseNotes
        // 
        this.ucReleaseNotes.Dock = System.Windows.Forms.DockStyle.Fill;
        this.ucReleaseNotes.Location = new System.Drawing.Point(0, 53);
        this.ucReleaseNotes.Name = "ucReleaseNotes";
        this.ucReleaseNotes.Size = new System.Drawing.Size(800, 364);
        this.ucReleaseNotes.TabIndex = 2;
        // 
        // FrmReleaseNotes
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.ClientSize = new System.Drawing.Size(800, 450);
        this.Controls.Add(this.ucReleaseNotes);
        this.MinimumSize = new System.Drawing.Size(802, 482);
        this.Name = "FrmReleaseNotes";
        this.Text = "FrmReleaseNotes";
        this.Controls.SetChildIndex(this.panelControlFooter, 0);
        this.Controls.SetChildIndex(this.ucReleaseNotes, 0);
        ((System.ComponentModel.ISupportInitialize)(this.panelControlFooter)).EndInit();
        this.ResumeLayout(false);

    }

    #region Windows Form Designer generated code

    protected override void Dispose(bool disposing)
    {
        if (disposing && (this.components != null))
        {
            this.components.Dispose();
        }
        base.Dispose(disposing);
    }

    #endregion
}
