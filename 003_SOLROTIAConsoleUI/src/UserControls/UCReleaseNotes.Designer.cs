namespace SOLROTIA.Console.UI.UserControls
{
    partial class UCReleaseNotes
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
            this.lblOpenReleaseNotes = new DevExpress.XtraEditors.HyperlinkLabelControl();
            this.memoEditReleaseNotes = new DevExpress.XtraEditors.MemoEdit();
            ((System.ComponentModel.ISupportInitialize)(this.memoEditReleaseNotes.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // lblOpenReleaseNotes
            // 
            this.lblOpenReleaseNotes.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblOpenReleaseNotes.Location = new System.Drawing.Point(0, 0);
            this.lblOpenReleaseNotes.Name = "lblOpenReleaseNotes";
            this.lblOpenReleaseNotes.Padding = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.lblOpenReleaseNotes.Size = new System.Drawing.Size(600, 17);
            this.lblOpenReleaseNotes.TabIndex = 0;
            this.lblOpenReleaseNotes.Tag = "[Value]";
            this.lblOpenReleaseNotes.Text = "Show release notes";
            this.lblOpenReleaseNotes.HyperlinkClick += new DevExpress.Utils.HyperlinkClickEventHandler(this.LblOpenReleaseNotes_HyperlinkClick);
            // 
            // memoEditReleaseNotes
            // 
            this.memoEditReleaseNotes.Dock = System.Windows.Forms.DockStyle.Fill;
            this.memoEditReleaseNotes.Location = new System.Drawing.Point(0, 17);
            this.memoEditReleaseNotes.Name = "memoEditReleaseNotes";
            this.memoEditReleaseNotes.Properties.ReadOnly = true;
            this.memoEditReleaseNotes.Properties.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.memoEditReleaseNotes.Size = new System.Drawing.Size(600, 283);
            this.memoEditReleaseNotes.TabIndex = 1;
            this.memoEditReleaseNotes.Tag = "[Value]";
            // 
            // UCReleaseNotes
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.memoEditReleaseNotes);
            this.Controls.Add(this.lblOpenReleaseNotes);
            this.Name = "UCReleaseNotes";
            this.Size = new System.Drawing.Size(600, 300);
            ((System.ComponentModel.ISupportInitialize)(this.memoEditReleaseNotes.Properties)).EndInit();
            this.ResumeLayout(false);
        }

        private DevExpress.XtraEditors.HyperlinkLabelControl lblOpenReleaseNotes;
        private DevExpress.XtraEditors.MemoEdit memoEditReleaseNotes;
    }
}
