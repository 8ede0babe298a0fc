namespace SOLROTIA.Console.UI.Form.LoadResponseFile
{
    partial class FrmLoadResponseFile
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
            this.tlpMain = new System.Windows.Forms.TableLayoutPanel();
            this.lblFileName = new DevExpress.XtraEditors.LabelControl();
            this.textEditImportFilePath = new DevExpress.XtraEditors.ButtonEdit();
            this.lblCommandType = new DevExpress.XtraEditors.LabelControl();
            this.lblCommandTypeValue = new DevExpress.XtraEditors.LabelControl();
            this.lblInstance = new DevExpress.XtraEditors.LabelControl();
            this.lblInstanceValue = new DevExpress.XtraEditors.LabelControl();
            this.openFileDialogImportFilePath = new System.Windows.Forms.OpenFileDialog();
            ((System.ComponentModel.ISupportInitialize)(this.panelControlFooter)).BeginInit();
            this.tlpMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textEditImportFilePath.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // panelControlFooter
            // 
            this.panelControlFooter.Location = new System.Drawing.Point(0, 220);
            this.panelControlFooter.Size = new System.Drawing.Size(415, 33);
            // 
            // butOptions
            // 
            this.butOptions.Size = new System.Drawing.Size(24, 27);
            // 
            // tlpMain
            // 
            this.tlpMain.ColumnCount = 2;
            this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpMain.Controls.Add(this.lblFileName, 0, 0);
            this.tlpMain.Controls.Add(this.textEditImportFilePath, 1, 0);
            this.tlpMain.Controls.Add(this.lblCommandType, 0, 1);
            this.tlpMain.Controls.Add(this.lblCommandTypeValue, 1, 1);
            this.tlpMain.Controls.Add(this.lblInstance, 0, 2);
            this.tlpMain.Controls.Add(this.lblInstanceValue, 1, 2);
            this.tlpMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpMain.Location = new System.Drawing.Point(0, 53);
            this.tlpMain.Name = "tlpMain";
            this.tlpMain.Padding = new System.Windows.Forms.Padding(5);
            this.tlpMain.RowCount = 3;
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpMain.Size = new System.Drawing.Size(415, 167);
            this.tlpMain.TabIndex = 2;
            // 
            // lblFileName
            // 
            this.lblFileName.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblFileName.Location = new System.Drawing.Point(8, 8);
            this.lblFileName.Name = "lblFileName";
            this.lblFileName.Size = new System.Drawing.Size(42, 13);
            this.lblFileName.TabIndex = 0;
            this.lblFileName.Text = "Filename";
            // 
            // textEditImportFilePath
            // 
            this.textEditImportFilePath.Location = new System.Drawing.Point(108, 8);
            this.textEditImportFilePath.Name = "textEditImportFilePath";
            this.textEditImportFilePath.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.textEditImportFilePath.Size = new System.Drawing.Size(272, 20);
            this.textEditImportFilePath.TabIndex = 0;
            this.textEditImportFilePath.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.textEditImportFilePath_ButtonClick);
            this.textEditImportFilePath.EditValueChanged += new System.EventHandler(this.Controls_EditValueChanged);
            // 
            // lblCommandType
            // 
            this.lblCommandType.Location = new System.Drawing.Point(8, 34);
            this.lblCommandType.Name = "lblCommandType";
            this.lblCommandType.Padding = new System.Windows.Forms.Padding(0, 10, 0, 0);
            this.lblCommandType.Size = new System.Drawing.Size(72, 23);
            this.lblCommandType.TabIndex = 1;
            this.lblCommandType.Text = "Command type";
            // 
            // lblCommandTypeValue
            // 
            this.lblCommandTypeValue.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(56)))), ((int)(((byte)(126)))), ((int)(((byte)(196)))));
            this.lblCommandTypeValue.Appearance.Options.UseForeColor = true;
            this.lblCommandTypeValue.Location = new System.Drawing.Point(108, 34);
            this.lblCommandTypeValue.Name = "lblCommandTypeValue";
            this.lblCommandTypeValue.Padding = new System.Windows.Forms.Padding(0, 10, 0, 0);
            this.lblCommandTypeValue.Size = new System.Drawing.Size(0, 23);
            this.lblCommandTypeValue.TabIndex = 2;
            this.lblCommandTypeValue.Tag = "[Value]";
            // 
            // lblInstance
            // 
            this.lblInstance.Location = new System.Drawing.Point(8, 63);
            this.lblInstance.Name = "lblInstance";
            this.lblInstance.Padding = new System.Windows.Forms.Padding(0, 5, 0, 0);
            this.lblInstance.Size = new System.Drawing.Size(42, 18);
            this.lblInstance.TabIndex = 3;
            this.lblInstance.Text = "Instance";
            // 
            // lblInstanceValue
            // 
            this.lblInstanceValue.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(56)))), ((int)(((byte)(126)))), ((int)(((byte)(196)))));
            this.lblInstanceValue.Appearance.Options.UseForeColor = true;
            this.lblInstanceValue.Location = new System.Drawing.Point(108, 63);
            this.lblInstanceValue.Name = "lblInstanceValue";
            this.lblInstanceValue.Padding = new System.Windows.Forms.Padding(0, 5, 0, 0);
            this.lblInstanceValue.Size = new System.Drawing.Size(0, 18);
            this.lblInstanceValue.TabIndex = 4;
            this.lblInstanceValue.Tag = "[Value]";
            // 
            // openFileDialogImportFilePath
            // 
            this.openFileDialogImportFilePath.Filter = "JSON (*.json)|*.json";
            // 
            // FrmLoadResponseFile
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(415, 253);
            this.Controls.Add(this.tlpMain);
            this.MinimumSize = new System.Drawing.Size(417, 285);
            this.Name = "FrmLoadResponseFile";
            this.Text = "Open Response File";
            this.Controls.SetChildIndex(this.panelControlFooter, 0);
            this.Controls.SetChildIndex(this.tlpMain, 0);
            ((System.ComponentModel.ISupportInitialize)(this.panelControlFooter)).EndInit();
            this.tlpMain.ResumeLayout(false);
            this.tlpMain.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textEditImportFilePath.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tlpMain;
        private DevExpress.XtraEditors.LabelControl lblFileName;
        private DevExpress.XtraEditors.LabelControl lblCommandType;
        private DevExpress.XtraEditors.LabelControl lblCommandTypeValue;
        private DevExpress.XtraEditors.LabelControl lblInstance;
        private DevExpress.XtraEditors.LabelControl lblInstanceValue;
        private System.Windows.Forms.OpenFileDialog openFileDialogImportFilePath;
        private DevExpress.XtraEditors.ButtonEdit textEditImportFilePath;
    }
}
