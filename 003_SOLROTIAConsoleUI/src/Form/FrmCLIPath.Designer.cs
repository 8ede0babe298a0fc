namespace SOLROTIA.Console.UI.Form
{
	partial class FrmCLIPath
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
			this.labelControlCLINotFound = new DevExpress.XtraEditors.LabelControl();
			this.textEditPath = new DevExpress.XtraEditors.TextEdit();
			this.simpleButtonSelectPath = new DevExpress.XtraEditors.SimpleButton();
			this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
			((System.ComponentModel.ISupportInitialize)(this.panelControlFooter)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.textEditPath.Properties)).BeginInit();
			this.SuspendLayout();
			// 
			// panelControlFooter
			// 
			this.panelControlFooter.Location = new System.Drawing.Point(0, 152);
			this.panelControlFooter.Size = new System.Drawing.Size(435, 33);
			// 
			// labelControlCLINotFound
			// 
			this.labelControlCLINotFound.Appearance.Options.UseTextOptions = true;
			this.labelControlCLINotFound.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
			this.labelControlCLINotFound.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
			this.labelControlCLINotFound.Location = new System.Drawing.Point(79, 56);
			this.labelControlCLINotFound.Name = "labelControlCLINotFound";
			this.labelControlCLINotFound.Size = new System.Drawing.Size(258, 48);
			this.labelControlCLINotFound.TabIndex = 2;
			this.labelControlCLINotFound.Text = "The Daldevel Server CLI executable was not found. Please select the path to the SOLROTIA CLI executable";
			// 
			// textEditPath
			// 
			this.textEditPath.Location = new System.Drawing.Point(79, 110);
			this.textEditPath.Name = "textEditPath";
			this.textEditPath.Properties.AllowFocused = false;
			this.textEditPath.Properties.ReadOnly = true;
			this.textEditPath.Size = new System.Drawing.Size(258, 20);
			this.textEditPath.TabIndex = 3;
			this.textEditPath.TabStop = false;
			// 
			// simpleButtonSelectPath
			// 
			this.simpleButtonSelectPath.Location = new System.Drawing.Point(342, 110);
			this.simpleButtonSelectPath.Name = "simpleButtonSelectPath";
			this.simpleButtonSelectPath.Size = new System.Drawing.Size(45, 20);
			this.simpleButtonSelectPath.TabIndex = 4;
			this.simpleButtonSelectPath.Text = "Browse";
			this.simpleButtonSelectPath.Click += new System.EventHandler(this.simpleButtonSelectPath_Click);
			// 
			// openFileDialog1
			// 
			this.openFileDialog1.Filter = "SOLROTIA CLI|*.CLI.exe";
			// 
			// FrmCLIPath
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(435, 185);
			this.Controls.Add(this.simpleButtonSelectPath);
			this.Controls.Add(this.textEditPath);
			this.Controls.Add(this.labelControlCLINotFound);
			this.Name = "FrmCLIPath";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Controls.SetChildIndex(this.panelControlFooter, 0);
			this.Controls.SetChildIndex(this.labelControlCLINotFound, 0);
			this.Controls.SetChildIndex(this.textEditPath, 0);
			this.Controls.SetChildIndex(this.simpleButtonSelectPath, 0);
			((System.ComponentModel.ISupportInitialize)(this.panelControlFooter)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.textEditPath.Properties)).EndInit();
			this.ResumeLayout(false);
		}

		#endregion

		private DevExpress.XtraEditors.LabelControl labelControlCLINotFound;
		private DevExpress.XtraEditors.TextEdit textEditPath;
		private DevExpress.XtraEditors.SimpleButton simpleButtonSelectPath;
		private System.Windows.Forms.OpenFileDialog openFileDialog1;
	}
}
