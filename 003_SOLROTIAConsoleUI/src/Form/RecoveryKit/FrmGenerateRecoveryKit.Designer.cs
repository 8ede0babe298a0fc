using Daldevel.RemoteDesktopManager.Properties;
namespace SOLROTIA.Console.UI.Form.RecoveryKit
{
    partial class FrmGenerateRecoveryKit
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
            this.ucCreateRecoveryKit = new SOLROTIA.Console.UI.UserControls.UCCreateRecoveryKit(true);
            ((System.ComponentModel.ISupportInitialize)(this.panelControlFooter)).BeginInit();
            this.SuspendLayout();
            // 
            // panelControlFooter
            // 
            this.panelControlFooter.Location = new System.Drawing.Point(0, 444);
            this.panelControlFooter.Size = new System.Drawing.Size(625, 33);
            // 
            // butOptions
            // 
            this.butOptions.Size = new System.Drawing.Size(24, 27);
            // 
            // ucCreateRecoveryKit
            // 
            this.ucCreateRecoveryKit.CreateRecoveryKitPath = "";
            this.ucCreateRecoveryKit.Description = "Recovery Kit";
            this.ucCreateRecoveryKit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ucCreateRecoveryKit.FileName = "BRAROVANConsoleRecoveryKit.zip";
            this.ucCreateRecoveryKit.Id = "CREATE_RECOVERY_KIT";
            this.ucCreateRecoveryKit.Image = null;
            this.ucCreateRecoveryKit.Location = new System.Drawing.Point(0, 53);
            this.ucCreateRecoveryKit.Margin = new System.Windows.Forms.Padding(4);
            this.ucCreateRecoveryKit.Name = "ucCreateRecoveryKit";
            this.ucCreateRecoveryKit.ParametersChanged = null;
            this.ucCreateRecoveryKit.Size = new System.Drawing.Size(625, 391);
            this.ucCreateRecoveryKit.TabIndex = 2;
            this.ucCreateRecoveryKit.OnUserControlChanges += new System.EventHandler(this.OnUserControlChanged);
            // 
            // FrmGenerateRecoveryKit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(625, 477);
            this.Controls.Add(this.ucCreateRecoveryKit);
            this.Name = "FrmGenerateRecoveryKit";
            this.Text = "Generate Recovery Kit";
            this.Controls.SetChildIndex(this.panelControlFooter, 0);
            this.Controls.SetChildIndex(this.ucCreateRecoveryKit, 0);
            ((System.ComponentModel.ISupportInitialize)(this.panelControlFooter)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private UserControls.UCCreateRecoveryKit ucCreateRecoveryKit;
    }
}
