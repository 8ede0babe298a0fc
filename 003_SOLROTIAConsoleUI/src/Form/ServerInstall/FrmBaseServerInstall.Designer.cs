#pragma warning disable 1591 // Missing XML comment waiting for commenting
namespace SOLROTIA.Console.UI.Form.ServerInstall
{
    partial class FrmBaseServerInstall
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
            ((System.ComponentModel.ISupportInitialize)(this.panelControlFooter)).BeginInit();
            this.SuspendLayout();
            // 
            // panelControlFooter
            // 
            this.panelControlFooter.Location = new System.Drawing.Point(0, 565);
            this.panelControlFooter.Size = new System.Drawing.Size(800, 33);
            // 
            // FrmBaseServerInstall
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.ClientSize = new System.Drawing.Size(800, 598);
            this.Name = "FrmBaseServerInstall";
            this.Text = "FrmBaseServerInstall";
            ((System.ComponentModel.ISupportInitialize)(this.panelControlFooter)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
