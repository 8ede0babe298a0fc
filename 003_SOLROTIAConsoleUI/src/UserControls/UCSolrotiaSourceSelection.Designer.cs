namespace SOLROTIA.Console.UI.UserControls;

partial class UCSolrotiaSourceSelection
{
    private System.ComponentModel.IContainer? components = null;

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
        this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
        this.rbDownloadVersion = new SOLROTIA.Console.UI.Controls.EnhancedRadioButton();
        this.rbInstallFromZipFile = new SOLROTIA.Console.UI.Controls.EnhancedRadioButton();
        this.txtPathToZip = new DevExpress.XtraEditors.ButtonEdit();
        this.cbxReleaseType = new DevExpress.XtraEditors.ComboBoxEdit();
        this.butShowReleaseNotes = new DevExpress.XtraEditors.SimpleButton();
        this.ofdZipFile = new System.Windows.Forms.OpenFileDialog();
        this.tableLayoutPanel1.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.rbDownloadVersion.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.rbInstallFromZipFile.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.txtPathToZip.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.cbxReleaseType.Properties)).BeginInit();
        this.SuspendLayout();
        // 
        // tableLayoutPanel1
        // 
        this.tableLayoutPanel1.ColumnCount = 3;
        this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 198F));
        this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 126F));
        this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
        this.tableLayoutPanel1.Controls.Add(this.rbDownloadVersion, 0, 0);
        this.tableLayoutPanel1.Controls.Add(this.rbInstallFromZipFile, 0, 2);
        this.tableLayoutPanel1.Controls.Add(this.txtPathToZip, 1, 2);
        this.tableLayoutPanel1.Controls.Add(this.cbxReleaseType, 1, 0);
        this.tableLayoutPanel1.Controls.Add(this.butShowReleaseNotes, 2, 0);
        this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
        this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
        this.tableLayoutPanel1.Name = "tableLayoutPanel1";
        this.tableLayoutPanel1.Padding = new System.Windows.Forms.Padding(0, 0, 5, 0);
        this.tableLayoutPanel1.RowCount = 3;
        this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
        this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
        this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
        this.tableLayoutPanel1.Size = new System.Drawing.Size(489, 94);
        this.tableLayoutPanel1.TabIndex = 0;
        // 
        // rbDownloadVersion
        // 
        this.rbDownloadVersion.Dock = System.Windows.Forms.DockStyle.Fill;
        this.rbDownloadVersion.EditValue = true;
        this.rbDownloadVersion.Location = new System.Drawing.Point(3, 3);
        this.rbDownloadVersion.Name = "rbDownloadVersion";
        this.rbDownloadVersion.Properties.Caption = "Download version";
        this.rbDownloadVersion.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
        this.rbDownloadVersion.Size = new System.Drawing.Size(192, 20);
        this.rbDownloadVersion.TabIndex = 0;
        this.rbDownloadVersion.Tag = "";
        this.rbDownloadVersion.CheckedChanged += new System.EventHandler(this.RadioButton_CheckedChanged);
        // 
        // rbInstallFromZipFile
        // 
        this.rbInstallFromZipFile.Location = new System.Drawing.Point(3, 29);
        this.rbInstallFromZipFile.Name = "rbInstallFromZipFile";
        this.rbInstallFromZipFile.Properties.Caption = "Install from zip file";
        this.rbInstallFromZipFile.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
        this.rbInstallFromZipFile.Size = new System.Drawing.Size(192, 20);
        this.rbInstallFromZipFile.TabIndex = 1;
        this.rbInstallFromZipFile.CheckedChanged += new System.EventHandler(this.RadioButton_CheckedChanged);
        // 
        // txtPathToZip
        // 
        this.tableLayoutPanel1.SetColumnSpan(this.txtPathToZip, 2);
        this.txtPathToZip.Location = new System.Drawing.Point(201, 29);
        this.txtPathToZip.Name = "txtPathToZip";
        this.txtPathToZip.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
        new DevExpress.XtraEditors.Controls.EditorButton()});
        this.txtPathToZip.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
        this.txtPathToZip.Size = new System.Drawing.Size(321, 20);
        this.txtPathToZip.TabIndex = 2;
        this.txtPathToZip.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.TxtPathToZip_ButtonClick);
        this.txtPathToZip.EditValueChanged += new System.EventHandler(this.TxtPathToZip_EditValuChanged);
        // 
        // cbxReleaseType
        // 
        this.cbxReleaseType.Location = new System.Drawing.Point(201, 3);
        this.cbxReleaseType.Name = "cbxReleaseType";
        this.cbxReleaseType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
        new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
        this.cbxReleaseType.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
        this.cbxReleaseType.Size = new System.Drawing.Size(120, 20);
        this.cbxReleaseType.TabIndex = 4;
        this.cbxReleaseType.Visible = false;
        this.cbxReleaseType.EditValueChanged += new System.EventHandler(this.cbxReleaseType_EditValueChanged);
        // 
        // butShowReleaseNotes
        // 
        this.butShowReleaseNotes.Appearance.Options.UseTextOptions = true;
        this.butShowReleaseNotes.Appearance.TextOptions.Trimming = DevExpress.Utils.Trimming.EllipsisCharacter;
        this.butShowReleaseNotes.AutoSize = true;
        this.butShowReleaseNotes.Location = new System.Drawing.Point(327, 3);
        this.butShowReleaseNotes.MaximumSize = new System.Drawing.Size(0, 20);
        this.butShowReleaseNotes.Name = "butShowReleaseNotes";
        this.butShowReleaseNotes.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
        this.butShowReleaseNotes.Size = new System.Drawing.Size(115, 20);
        this.butShowReleaseNotes.TabIndex = 5;
        this.butShowReleaseNotes.Text = "Show Release Notes";
        this.butShowReleaseNotes.Click += new System.EventHandler(this.butShowReleaseNotes_Click);
        // 
        // ofdZipFile
        // 
        this.ofdZipFile.Filter = "zip files (*.zip)|*.zip";
        // 
        // UCSolrotiaSourceSelection
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.Controls.Add(this.tableLayoutPanel1);
        this.Name = "UCSolrotiaSourceSelection";
        this.Size = new System.Drawing.Size(489, 94);
        this.tableLayoutPanel1.ResumeLayout(false);
        this.tableLayoutPanel1.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)(this.rbDownloadVersion.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.rbInstallFromZipFile.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.txtPathToZip.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.cbxReleaseType.Properties)).EndInit();
        this.ResumeLayout(false);
    }

    private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
    private SOLROTIA.Console.UI.Controls.EnhancedRadioButton rbDownloadVersion;
    private SOLROTIA.Console.UI.Controls.EnhancedRadioButton rbInstallFromZipFile;
    private System.Windows.Forms.OpenFileDialog ofdZipFile;
    private DevExpress.XtraEditors.ButtonEdit txtPathToZip;
    private DevExpress.XtraEditors.ComboBoxEdit cbxReleaseType;
    private DevExpress.XtraEditors.SimpleButton butShowReleaseNotes;
}
