#pragma warning disable 1591 // Missing XML comment waiting for commenting
namespace SOLROTIA.Console.UI.Form.Update
{
    partial class FrmInstallOptions
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.flpFooter = new System.Windows.Forms.FlowLayoutPanel();
            this.butInstallOnClose = new DevExpress.XtraEditors.SimpleButton();
            this.butCancelUpdate = new DevExpress.XtraEditors.SimpleButton();
            this.butInstallNow = new DevExpress.XtraEditors.SimpleButton();
            this.lblUpdateDownloaded = new DevExpress.XtraEditors.LabelControl();
            this.flpFooter.SuspendLayout();
            this.SuspendLayout();
            // 
            // flpFooter
            // 
            this.flpFooter.Controls.Add(this.butInstallOnClose);
            this.flpFooter.Controls.Add(this.butCancelUpdate);
            this.flpFooter.Controls.Add(this.butInstallNow);
            this.flpFooter.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.flpFooter.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
            this.flpFooter.Location = new System.Drawing.Point(0, 59);
            this.flpFooter.Name = "flpFooter";
            this.flpFooter.Size = new System.Drawing.Size(457, 33);
            this.flpFooter.TabIndex = 0;
            // 
            // butInstallOnClose
            // 
            this.butInstallOnClose.AutoSize = true;
            this.butInstallOnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.butInstallOnClose.Location = new System.Drawing.Point(269, 3);
            this.butInstallOnClose.Name = "butInstallOnClose";
            this.butInstallOnClose.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.butInstallOnClose.Size = new System.Drawing.Size(185, 22);
            this.butInstallOnClose.TabIndex = 0;
            this.butInstallOnClose.Text = "Install Update When Console Close";
            this.butInstallOnClose.Click += new System.EventHandler(this.ButInstallOnClose_Click);
            // 
            // butCancelUpdate
            // 
            this.butCancelUpdate.AutoSize = true;
            this.butCancelUpdate.Location = new System.Drawing.Point(176, 3);
            this.butCancelUpdate.Name = "butCancelUpdate";
            this.butCancelUpdate.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.butCancelUpdate.Size = new System.Drawing.Size(87, 22);
            this.butCancelUpdate.TabIndex = 1;
            this.butCancelUpdate.Text = "Cancel Update";
            this.butCancelUpdate.Click += new System.EventHandler(this.ButCancelUpdate_Click);
            // 
            // butInstallNow
            // 
            this.butInstallNow.AutoSize = true;
            this.butInstallNow.Location = new System.Drawing.Point(62, 3);
            this.butInstallNow.Name = "butInstallNow";
            this.butInstallNow.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.butInstallNow.Size = new System.Drawing.Size(108, 22);
            this.butInstallNow.TabIndex = 2;
            this.butInstallNow.Text = "Install Update Now";
            this.butInstallNow.Click += new System.EventHandler(this.ButInstallNow_Click);
            // 
            // lblUpdateDownloaded
            // 
            this.lblUpdateDownloaded.Appearance.Options.UseTextOptions = true;
            this.lblUpdateDownloaded.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.lblUpdateDownloaded.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.lblUpdateDownloaded.Location = new System.Drawing.Point(12, 3);
            this.lblUpdateDownloaded.Name = "lblUpdateDownloaded";
            this.lblUpdateDownloaded.Size = new System.Drawing.Size(393, 43);
            this.lblUpdateDownloaded.TabIndex = 1;
            this.lblUpdateDownloaded.Text = "An update is already downloaded and will be installed when the Console is closed." +
    " What do you want to do?";
            // 
            // FrmInstallOptions
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.butInstallOnClose;
            this.ClientSize = new System.Drawing.Size(457, 92);
            this.Controls.Add(this.lblUpdateDownloaded);
            this.Controls.Add(this.flpFooter);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(459, 124);
            this.Name = "FrmInstallOptions";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Update Install Options";
            this.flpFooter.ResumeLayout(false);
            this.flpFooter.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.FlowLayoutPanel flpFooter;
        private DevExpress.XtraEditors.SimpleButton butInstallOnClose;
        private DevExpress.XtraEditors.SimpleButton butCancelUpdate;
        private DevExpress.XtraEditors.SimpleButton butInstallNow;
        private DevExpress.XtraEditors.LabelControl lblUpdateDownloaded;
    }
}
