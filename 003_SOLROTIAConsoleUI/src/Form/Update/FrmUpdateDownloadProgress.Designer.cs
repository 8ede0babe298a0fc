#pragma warning disable 1591 // Missing XML comment waiting for commenting
namespace SOLROTIA.Console.UI.Form.Update
{
    partial class FrmUpdateDownloadProgress : SOLROTIA.Console.UI.Form.Base.FrmBaseDialog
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
            this.pbDownload = new DevExpress.XtraEditors.ProgressBarControl();
            this.butCancel2 = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.panelControlFooter)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbDownload.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // panelControlFooter
            // 
            this.panelControlFooter.Location = new System.Drawing.Point(0, 106);
            this.panelControlFooter.Size = new System.Drawing.Size(456, 33);
            // 
            // pbDownload
            // 
            this.pbDownload.Location = new System.Drawing.Point(14, 71);
            this.pbDownload.Name = "pbDownload";
            this.pbDownload.Size = new System.Drawing.Size(430, 18);
            this.pbDownload.TabIndex = 2;
            // 
            // butCancel2
            // 
            this.butCancel2.Location = new System.Drawing.Point(354, 42);
            this.butCancel2.Name = "butCancel2";
            this.butCancel2.Size = new System.Drawing.Size(75, 23);
            this.butCancel2.TabIndex = 3;
            this.butCancel2.Text = "Cancel";
            this.butCancel2.Click += new System.EventHandler(this.ButCancelDownload_Click);
            // 
            // FrmUpdateDownloadProgress
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(456, 139);
            this.Controls.Add(this.butCancel2);
            this.Controls.Add(this.pbDownload);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "FrmUpdateDownloadProgress";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Update Download Progress";
            this.Controls.SetChildIndex(this.panelControlFooter, 0);
            this.Controls.SetChildIndex(this.pbDownload, 0);
            this.Controls.SetChildIndex(this.butCancel2, 0);
            ((System.ComponentModel.ISupportInitialize)(this.panelControlFooter)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbDownload.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DevExpress.XtraEditors.ProgressBarControl pbDownload;
        private DevExpress.XtraEditors.SimpleButton butCancel2;
    }
}
