namespace SOLROTIA.Console.UI.UserControls
{
    partial class UCBasicInstall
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

        private void InitializeComponent()
        {
            ucBasicCertificate1 = new SOLROTIA.Console.UI.UserControls.Basic.UCBasicCertificate();
            ucBasicInstallDatabase1 = new UCBasicDatabase();
            tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            lblBasicSQLInfo = new DevExpress.XtraEditors.LabelControl();
            lblBasicInfo = new DevExpress.XtraEditors.LabelControl();
            Root = new DevExpress.XtraLayout.LayoutControlGroup();
            gbBasicInstallationCertificate = new DevExpress.XtraLayout.LayoutControlGroup();
            layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            gbDatabase = new DevExpress.XtraLayout.LayoutControlGroup();
            layoutControlItem3 = new DevExpress.XtraLayout.LayoutControlItem();
            emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            layoutControlItem4 = new DevExpress.XtraLayout.LayoutControlItem();
            gbModules = new DevExpress.XtraLayout.LayoutControlGroup();
            layoutControlItem5 = new DevExpress.XtraLayout.LayoutControlItem();
            ucBasicModules1 = new SOLROTIA.Console.UI.UserControls.Basic.UCBasicModules();
            dataLayoutControl1 = new DevExpress.XtraDataLayout.DataLayoutControl();
            tableLayoutPanel1.SuspendLayout();
            tableLayoutPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)Root).BeginInit();
            ((System.ComponentModel.ISupportInitialize)gbBasicInstallationCertificate).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)gbDatabase).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem3).BeginInit();
            ((System.ComponentModel.ISupportInitialize)emptySpaceItem1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem4).BeginInit();
            ((System.ComponentModel.ISupportInitialize)gbModules).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem5).BeginInit();
            ((System.ComponentModel.ISupportInitialize)dataLayoutControl1).BeginInit();
            dataLayoutControl1.SuspendLayout();
            SuspendLayout();
            // 
            // ucBasicCertificate1
            // 
            ucBasicCertificate1.AccessUri = "";
            ucBasicCertificate1.CertificateFilePath = "";
            ucBasicCertificate1.CertificatePassword = "";
            ucBasicCertificate1.Description = "Certificate";
            ucBasicCertificate1.Id = "BASIC-CERTIFICATE";
            ucBasicCertificate1.Image = null;
            ucBasicCertificate1.Location = new System.Drawing.Point(12, 96);
            ucBasicCertificate1.Name = "ucBasicCertificate1";
            ucBasicCertificate1.ParametersChanged = null;
            ucBasicCertificate1.Size = new System.Drawing.Size(446, 111);
            ucBasicCertificate1.TabIndex = 4;
            ucBasicCertificate1.DataChanged += OnDataChanged;
            // 
            // ucBasicInstallDatabase1
            // 
            ucBasicInstallDatabase1.DatabaseHost = "";
            ucBasicInstallDatabase1.DatabaseName = null;
            ucBasicInstallDatabase1.DatabasePassword = "";
            ucBasicInstallDatabase1.DatabaseUserName = "";
            ucBasicInstallDatabase1.Description = "Basic Installation";
            ucBasicInstallDatabase1.Id = "basicInstall";
            ucBasicInstallDatabase1.Image = null;
            ucBasicInstallDatabase1.IntegratedSecurity = false;
            ucBasicInstallDatabase1.Location = new System.Drawing.Point(24, 189);
            ucBasicInstallDatabase1.Name = "ucBasicInstallDatabase1";
            ucBasicInstallDatabase1.ParametersChanged = null;
            ucBasicInstallDatabase1.Size = new System.Drawing.Size(446, 151);
            ucBasicInstallDatabase1.TabIndex = 6;
            ucBasicInstallDatabase1.DataChanged += OnDataChanged;
            // 
            // tableLayoutPanel1
            // 
            tableLayoutPanel1.CellBorderStyle = System.Windows.Forms.TableLayoutPanelCellBorderStyle.Single;
            tableLayoutPanel1.ColumnCount = 1;
            tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            tableLayoutPanel1.Controls.Add(tableLayoutPanel2, 0, 0);
            tableLayoutPanel1.Location = new System.Drawing.Point(12, 12);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            tableLayoutPanel1.RowCount = 1;
            tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanel1.Size = new System.Drawing.Size(498, 80);
            tableLayoutPanel1.TabIndex = 7;
            // 
            // tableLayoutPanel2
            // 
            tableLayoutPanel2.ColumnCount = 1;
            tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            tableLayoutPanel2.Controls.Add(lblBasicSQLInfo, 0, 0);
            tableLayoutPanel2.Controls.Add(lblBasicInfo, 0, 1);
            tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            tableLayoutPanel2.Location = new System.Drawing.Point(4, 4);
            tableLayoutPanel2.Name = "tableLayoutPanel2";
            tableLayoutPanel2.RowCount = 2;
            tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            tableLayoutPanel2.Size = new System.Drawing.Size(490, 72);
            tableLayoutPanel2.TabIndex = 0;
            // 
            // lblBasicSQLInfo
            // 
            lblBasicSQLInfo.Appearance.Options.UseTextOptions = true;
            lblBasicSQLInfo.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            lblBasicSQLInfo.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            lblBasicSQLInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            lblBasicSQLInfo.Location = new System.Drawing.Point(3, 3);
            lblBasicSQLInfo.Name = "lblBasicSQLInfo";
            lblBasicSQLInfo.Size = new System.Drawing.Size(484, 30);
            lblBasicSQLInfo.TabIndex = 0;
            lblBasicSQLInfo.Tag = "[Value]";
            lblBasicSQLInfo.Text = "No SQL installation has been detected. SQL Express will be automatically installed and login information will be provided.";
            // 
            // lblBasicInfo
            // 
            lblBasicInfo.Appearance.Options.UseTextOptions = true;
            lblBasicInfo.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            lblBasicInfo.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            lblBasicInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            lblBasicInfo.Location = new System.Drawing.Point(3, 39);
            lblBasicInfo.Name = "lblBasicInfo";
            lblBasicInfo.Size = new System.Drawing.Size(484, 30);
            lblBasicInfo.TabIndex = 1;
            lblBasicInfo.Tag = "[Value]";
            lblBasicInfo.Text = "You can add a license if you have one. You can also provide your own certificate. Otherwise, a self-signed certificate will be created to secure your site.";
            // 
            // Root
            // 
            Root.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            Root.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            Root.GroupBordersVisible = false;
            Root.HeaderButtonsLocation = DevExpress.Utils.GroupElementLocation.AfterText;
            Root.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] { gbBasicInstallationCertificate, gbDatabase, emptySpaceItem1, layoutControlItem4, gbModules });
            Root.Name = "Root";
            Root.Size = new System.Drawing.Size(522, 382);
            Root.TextVisible = false;
            // 
            // gbBasicInstallationCertificate
            // 
            gbBasicInstallationCertificate.AllowHtmlStringInCaption = true;
            gbBasicInstallationCertificate.ExpandButtonVisible = true;
            gbBasicInstallationCertificate.Expanded = false;
            gbBasicInstallationCertificate.ExpandOnDoubleClick = true;
            gbBasicInstallationCertificate.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] { layoutControlItem1 });
            gbBasicInstallationCertificate.LayoutMode = DevExpress.XtraLayout.Utils.LayoutMode.Regular;
            gbBasicInstallationCertificate.Location = new System.Drawing.Point(0, 84);
            gbBasicInstallationCertificate.Name = "gbBasicInstallationCertificate";
            gbBasicInstallationCertificate.Size = new System.Drawing.Size(502, 30);
            gbBasicInstallationCertificate.Tag = "";
            gbBasicInstallationCertificate.Text = "Certificate - A self signed certificate will be used by default";
            // 
            // layoutControlItem1
            // 
            layoutControlItem1.Control = ucBasicCertificate1;
            layoutControlItem1.Location = new System.Drawing.Point(0, 0);
            layoutControlItem1.MinSize = new System.Drawing.Size(104, 24);
            layoutControlItem1.Name = "layoutControlItem1";
            layoutControlItem1.Size = new System.Drawing.Size(450, 115);
            layoutControlItem1.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
            layoutControlItem1.TextVisible = false;
            // 
            // gbDatabase
            // 
            gbDatabase.ExpandButtonVisible = true;
            gbDatabase.ExpandOnDoubleClick = true;
            gbDatabase.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] { layoutControlItem3 });
            gbDatabase.LayoutMode = DevExpress.XtraLayout.Utils.LayoutMode.Regular;
            gbDatabase.Location = new System.Drawing.Point(0, 144);
            gbDatabase.Name = "gbDatabase";
            gbDatabase.Size = new System.Drawing.Size(502, 200);
            gbDatabase.Text = "Database";
            // 
            // layoutControlItem3
            // 
            layoutControlItem3.Control = ucBasicInstallDatabase1;
            layoutControlItem3.Location = new System.Drawing.Point(0, 0);
            layoutControlItem3.MinSize = new System.Drawing.Size(104, 24);
            layoutControlItem3.Name = "layoutControlItem3";
            layoutControlItem3.Size = new System.Drawing.Size(450, 155);
            layoutControlItem3.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            layoutControlItem3.TextSize = new System.Drawing.Size(0, 0);
            layoutControlItem3.TextVisible = false;
            // 
            // emptySpaceItem1
            // 
            emptySpaceItem1.AllowHotTrack = false;
            emptySpaceItem1.Location = new System.Drawing.Point(0, 344);
            emptySpaceItem1.MinSize = new System.Drawing.Size(10, 10);
            emptySpaceItem1.Name = "emptySpaceItem1";
            emptySpaceItem1.Size = new System.Drawing.Size(502, 18);
            emptySpaceItem1.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlItem4
            // 
            layoutControlItem4.Control = tableLayoutPanel1;
            layoutControlItem4.Location = new System.Drawing.Point(0, 0);
            layoutControlItem4.MaxSize = new System.Drawing.Size(0, 84);
            layoutControlItem4.MinSize = new System.Drawing.Size(104, 84);
            layoutControlItem4.Name = "layoutControlItem4";
            layoutControlItem4.Size = new System.Drawing.Size(502, 84);
            layoutControlItem4.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            layoutControlItem4.TextSize = new System.Drawing.Size(0, 0);
            layoutControlItem4.TextVisible = false;
            // 
            // gbModules
            // 
            gbModules.ExpandButtonVisible = true;
            gbModules.Expanded = false;
            gbModules.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] { layoutControlItem5 });
            gbModules.LayoutMode = DevExpress.XtraLayout.Utils.LayoutMode.Regular;
            gbModules.Location = new System.Drawing.Point(0, 114);
            gbModules.Name = "gbModules";
            gbModules.Size = new System.Drawing.Size(502, 30);
            gbModules.Text = "Modules";
            // 
            // layoutControlItem5
            // 
            layoutControlItem5.Control = ucBasicModules1;
            layoutControlItem5.Location = new System.Drawing.Point(0, 0);
            layoutControlItem5.MinSize = new System.Drawing.Size(104, 24);
            layoutControlItem5.Name = "layoutControlItem5";
            layoutControlItem5.Size = new System.Drawing.Size(461, 55);
            layoutControlItem5.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            layoutControlItem5.TextSize = new System.Drawing.Size(0, 0);
            layoutControlItem5.TextVisible = false;
            // 
            // ucBasicModules1
            // 
            ucBasicModules1.Description = "Modules";
            ucBasicModules1.Id = "BASIC-LICENSE";
            ucBasicModules1.Image = null;
            ucBasicModules1.InstallGateway = false;
            ucBasicModules1.InstallScheduler = false;
            ucBasicModules1.Location = new System.Drawing.Point(12, 126);
            ucBasicModules1.Name = "ucBasicModules1";
            ucBasicModules1.ParametersChanged = null;
            ucBasicModules1.Size = new System.Drawing.Size(457, 51);
            ucBasicModules1.TabIndex = 8;
            // 
            // dataLayoutControl1
            // 
            dataLayoutControl1.AllowCustomization = false;
            dataLayoutControl1.Controls.Add(ucBasicModules1);
            dataLayoutControl1.Controls.Add(tableLayoutPanel1);
            dataLayoutControl1.Controls.Add(ucBasicInstallDatabase1);
            dataLayoutControl1.Controls.Add(ucBasicCertificate1);
            dataLayoutControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            dataLayoutControl1.Location = new System.Drawing.Point(0, 0);
            dataLayoutControl1.Name = "dataLayoutControl1";
            dataLayoutControl1.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(746, 136, 650, 400);
            dataLayoutControl1.Root = Root;
            dataLayoutControl1.Size = new System.Drawing.Size(522, 382);
            dataLayoutControl1.TabIndex = 0;
            dataLayoutControl1.Text = "dataLayoutControl1";
            // 
            // UCBasicInstall
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(dataLayoutControl1);
            Name = "UCBasicInstall";
            Size = new System.Drawing.Size(522, 382);
            tableLayoutPanel1.ResumeLayout(false);
            tableLayoutPanel2.ResumeLayout(false);
            tableLayoutPanel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)Root).EndInit();
            ((System.ComponentModel.ISupportInitialize)gbBasicInstallationCertificate).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem1).EndInit();
            ((System.ComponentModel.ISupportInitialize)gbDatabase).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem3).EndInit();
            ((System.ComponentModel.ISupportInitialize)emptySpaceItem1).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem4).EndInit();
            ((System.ComponentModel.ISupportInitialize)gbModules).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem5).EndInit();
            ((System.ComponentModel.ISupportInitialize)dataLayoutControl1).EndInit();
            dataLayoutControl1.ResumeLayout(false);
            ResumeLayout(false);
        }
        private SOLROTIA.Console.UI.UserControls.Basic.UCBasicCertificate ucBasicCertificate1;
        private UCBasicDatabase ucBasicInstallDatabase1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private DevExpress.XtraEditors.LabelControl lblBasicSQLInfo;
        private DevExpress.XtraEditors.LabelControl lblBasicInfo;
        private DevExpress.XtraLayout.LayoutControlGroup Root;
        private DevExpress.XtraLayout.LayoutControlGroup gbBasicInstallationCertificate;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private DevExpress.XtraLayout.LayoutControlGroup gbDatabase;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem3;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem4;
        private DevExpress.XtraLayout.LayoutControlGroup gbModules;
        private DevExpress.XtraDataLayout.DataLayoutControl dataLayoutControl1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem5;
        private Basic.UCBasicModules ucBasicModules1;
    }
}
