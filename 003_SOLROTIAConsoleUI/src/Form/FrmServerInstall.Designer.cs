namespace SOLROTIA.Console.UI.Form
{
	partial class FrmServerInstall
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

		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmServerInstall));
			((System.ComponentModel.ISupportInitialize)(this.panelControlFooter)).BeginInit();
			this.SuspendLayout();
			// 
			// panelControlFooter
			// 
			this.panelControlFooter.Location = new System.Drawing.Point(0, 596);
			this.panelControlFooter.Size = new System.Drawing.Size(651, 33);
			// 
			// FrmServerInstall
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(651, 629);
			this.IconOptions.Icon = ((System.Drawing.Icon)(resources.GetObject("FrmServerInstall.IconOptions.Icon")));
			this.Name = "FrmServerInstall";
			this.Text = "FrmServerInstall";
			((System.ComponentModel.ISupportInitialize)(this.panelControlFooter)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion
	}
}
