namespace SOLROTIA.Console.UI.Form
{
    partial class FrmFileLockResolution
    {
        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraEditors.MemoEdit memoLockedFiles;
        private DevExpress.XtraEditors.SimpleButton butRetry;
        private DevExpress.XtraEditors.SimpleButton butTerminateAndContinue;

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
            this.memoLockedFiles = new DevExpress.XtraEditors.MemoEdit();
            this.butRetry = new DevExpress.XtraEditors.SimpleButton();
            this.butTerminateAndContinue = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.panelControlFooter)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.memoLockedFiles.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // panelControlFooter
            // 
            this.panelControlFooter.Location = new System.Drawing.Point(0, 328);
            this.panelControlFooter.Size = new System.Drawing.Size(560, 33);
            // 
            // memoLockedFiles
            // 
            this.memoLockedFiles.Dock = System.Windows.Forms.DockStyle.Fill;
            this.memoLockedFiles.Location = new System.Drawing.Point(0, 53);
            this.memoLockedFiles.Name = "memoLockedFiles";
            this.memoLockedFiles.Properties.ReadOnly = true;
            this.memoLockedFiles.Properties.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.memoLockedFiles.Size = new System.Drawing.Size(560, 275);
            this.memoLockedFiles.TabIndex = 0;
            // 
            // butRetry
            // 
            this.butRetry.DialogResult = System.Windows.Forms.DialogResult.Retry;
            this.butRetry.Name = "butRetry";
            this.butRetry.Size = new System.Drawing.Size(75, 23);
            this.butRetry.TabIndex = 2;
            this.butRetry.Text = "Retry";
            this.butRetry.Click += new System.EventHandler(this.ButRetry_Click);
            // 
            // butTerminateAndContinue
            // 
            this.butTerminateAndContinue.AutoSize = true;
            this.butTerminateAndContinue.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.butTerminateAndContinue.Name = "butTerminateAndContinue";
            this.butTerminateAndContinue.Size = new System.Drawing.Size(150, 23);
            this.butTerminateAndContinue.TabIndex = 1;
            this.butTerminateAndContinue.Text = "Terminate processes and continue";
            this.butTerminateAndContinue.Click += new System.EventHandler(this.ButTerminateAndContinue_Click);
            // 
            // FrmFileLockResolution
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(560, 361);
            this.Controls.Add(this.memoLockedFiles);
            this.MinimumSize = new System.Drawing.Size(420, 260);
            this.Name = "FrmFileLockResolution";
            this.Text = "Locked files";
            this.Controls.SetChildIndex(this.panelControlFooter, 0);
            this.Controls.SetChildIndex(this.memoLockedFiles, 0);
            ((System.ComponentModel.ISupportInitialize)(this.panelControlFooter)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.memoLockedFiles.Properties)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
