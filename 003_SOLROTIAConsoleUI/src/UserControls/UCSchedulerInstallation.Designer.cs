namespace SOLROTIA.Console.UI.UserControls
{
    partial class UCSchedulerInstallation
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
            this.UCSchedulerParameters = new UCSchedulerParameters();
            this.gbScheduler = new DevExpress.XtraEditors.GroupControl();
            this.pnlInformation = new DevExpress.XtraEditors.PanelControl();
            this.imgInformation = new System.Windows.Forms.PictureBox();
            this.lblInfoSchedulerInstall = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.gbScheduler)).BeginInit();
            this.gbScheduler.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlInformation)).BeginInit();
            this.pnlInformation.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imgInformation)).BeginInit();
            this.SuspendLayout();
            // 
            // UCSchedulerParameters
            // 
            this.UCSchedulerParameters.Location = new System.Drawing.Point(23, 75);
            this.UCSchedulerParameters.Name = "UCSchedulerParameters";
            this.UCSchedulerParameters.Parameters = null;
            this.UCSchedulerParameters.ParametersChanged = null;
            this.UCSchedulerParameters.Size = new System.Drawing.Size(417, 153);
            this.UCSchedulerParameters.TabIndex = 0;
            // 
            // gbScheduler
            // 
            this.gbScheduler.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.gbScheduler.Controls.Add(this.pnlInformation);
            this.gbScheduler.Controls.Add(this.UCSchedulerParameters);
            this.gbScheduler.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbScheduler.Location = new System.Drawing.Point(0, 0);
            this.gbScheduler.Name = "gbScheduler";
            this.gbScheduler.ShowCaption = false;
            this.gbScheduler.Size = new System.Drawing.Size(529, 285);
            this.gbScheduler.TabIndex = 1;
            this.gbScheduler.Text = "Scheduler";
            // 
            // pnlInformation
            // 
            this.pnlInformation.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnlInformation.Controls.Add(this.imgInformation);
            this.pnlInformation.Controls.Add(this.lblInfoSchedulerInstall);
            this.pnlInformation.Location = new System.Drawing.Point(3, 7);
            this.pnlInformation.Name = "pnlInformation";
            this.pnlInformation.Size = new System.Drawing.Size(523, 51);
            this.pnlInformation.TabIndex = 0;
            // 
            // imgInformation
            // 
            this.imgInformation.Location = new System.Drawing.Point(0, 0);
            this.imgInformation.Name = "imgInformation";
            this.imgInformation.Size = new System.Drawing.Size(36, 40);
            this.imgInformation.TabIndex = 0;
            this.imgInformation.TabStop = false;
            // 
            // lblInfoSchedulerInstall
            // 
            this.lblInfoSchedulerInstall.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblInfoSchedulerInstall.Appearance.Options.UseTextOptions = true;
            this.lblInfoSchedulerInstall.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.lblInfoSchedulerInstall.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.lblInfoSchedulerInstall.Location = new System.Drawing.Point(42, 5);
            this.lblInfoSchedulerInstall.Name = "lblInfoSchedulerInstall";
            this.lblInfoSchedulerInstall.Size = new System.Drawing.Size(476, 26);
            this.lblInfoSchedulerInstall.TabIndex = 0;
            // 
            // UCSchedulerInstallation
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gbScheduler);
            this.Name = "UCSchedulerInstallation";
            this.Size = new System.Drawing.Size(529, 285);
            ((System.ComponentModel.ISupportInitialize)(this.gbScheduler)).EndInit();
            this.gbScheduler.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pnlInformation)).EndInit();
            this.pnlInformation.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.imgInformation)).EndInit();
            this.ResumeLayout(false);
        }

        private UCSchedulerParameters UCSchedulerParameters;
        private DevExpress.XtraEditors.GroupControl gbScheduler;
        private DevExpress.XtraEditors.LabelControl lblInfoSchedulerInstall;
        private DevExpress.XtraEditors.PanelControl pnlInformation;
        private System.Windows.Forms.PictureBox imgInformation;
    }
}
