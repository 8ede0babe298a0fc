namespace SOLROTIA.Console.UI.UserControls
{
    partial class UCAccessUriServerUpdate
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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCAccessUriServerUpdate));
            this.AccessUriGroup = new DevExpress.XtraEditors.GroupControl();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.gbAccessUri = new SOLROTIA.Console.UI.Controls.LineLabelControl();
            this.pnlInformation = new DevExpress.XtraEditors.PanelControl();
            this.imgInformation = new System.Windows.Forms.PictureBox();
            this.lblInfoAddBRAROVANAccessUri = new DevExpress.XtraEditors.HyperlinkLabelControl();
            this.lblUri = new DevExpress.XtraEditors.LabelControl();
            this.textEditAccessUri = new DevExpress.XtraEditors.TextEdit();
            this.butAddAccessUris = new DevExpress.XtraEditors.SimpleButton();
            this.cbxAccessUriProtocol = new DevExpress.XtraEditors.ComboBoxEdit();
            ((System.ComponentModel.ISupportInitialize)(this.AccessUriGroup)).BeginInit();
            this.AccessUriGroup.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlInformation)).BeginInit();
            this.pnlInformation.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imgInformation)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditAccessUri.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbxAccessUriProtocol.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // AccessUriGroup
            // 
            this.AccessUriGroup.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.AccessUriGroup.Controls.Add(this.tableLayoutPanel1);
            this.AccessUriGroup.Dock = System.Windows.Forms.DockStyle.Fill;
            this.AccessUriGroup.Location = new System.Drawing.Point(0, 0);
            this.AccessUriGroup.Margin = new System.Windows.Forms.Padding(0);
            this.AccessUriGroup.Name = "AccessUriGroup";
            this.AccessUriGroup.ShowCaption = false;
            this.AccessUriGroup.Size = new System.Drawing.Size(553, 371);
            this.AccessUriGroup.TabIndex = 127;
            this.AccessUriGroup.Text = "Files information";
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 4;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 88F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 60F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 247F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 191F));
            this.tableLayoutPanel1.Controls.Add(this.gbAccessUri, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.pnlInformation, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.lblUri, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.textEditAccessUri, 2, 2);
            this.tableLayoutPanel1.Controls.Add(this.butAddAccessUris, 3, 2);
            this.tableLayoutPanel1.Controls.Add(this.cbxAccessUriProtocol, 1, 2);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.Padding = new System.Windows.Forms.Padding(10);
            this.tableLayoutPanel1.RowCount = 4;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 45F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(553, 371);
            this.tableLayoutPanel1.TabIndex = 129;
            // 
            // gbAccessUri
            // 
            this.gbAccessUri.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.tableLayoutPanel1.SetColumnSpan(this.gbAccessUri, 4);
            this.gbAccessUri.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.gbAccessUri.LineVisible = true;
            this.gbAccessUri.Location = new System.Drawing.Point(13, 13);
            this.gbAccessUri.Name = "gbAccessUri";
            this.gbAccessUri.Size = new System.Drawing.Size(580, 19);
            this.gbAccessUri.TabIndex = 130;
            this.gbAccessUri.Text = "Access URI";
            // 
            // pnlInformation
            // 
            this.pnlInformation.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.tableLayoutPanel1.SetColumnSpan(this.pnlInformation, 4);
            this.pnlInformation.Controls.Add(this.imgInformation);
            this.pnlInformation.Controls.Add(this.lblInfoAddBRAROVANAccessUri);
            this.pnlInformation.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlInformation.Location = new System.Drawing.Point(13, 38);
            this.pnlInformation.Name = "pnlInformation";
            this.pnlInformation.Size = new System.Drawing.Size(580, 40);
            this.pnlInformation.TabIndex = 142;
            // 
            // imgInformation
            // 
            this.imgInformation.Dock = System.Windows.Forms.DockStyle.Left;
            this.imgInformation.Location = new System.Drawing.Point(0, 0);
            this.imgInformation.Name = "imgInformation";
            this.imgInformation.Size = new System.Drawing.Size(36, 40);
            this.imgInformation.TabIndex = 144;
            this.imgInformation.TabStop = false;
            // 
            // lblInfoAddBRAROVANAccessUri
            // 
            this.lblInfoAddBRAROVANAccessUri.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)
            | System.Windows.Forms.AnchorStyles.Left)));
            this.lblInfoAddBRAROVANAccessUri.Appearance.LinkColor = System.Drawing.Color.Blue;
            this.lblInfoAddBRAROVANAccessUri.Appearance.Options.UseLinkColor = true;
            this.lblInfoAddBRAROVANAccessUri.Appearance.Options.UseTextOptions = true;
            this.lblInfoAddBRAROVANAccessUri.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.lblInfoAddBRAROVANAccessUri.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.lblInfoAddBRAROVANAccessUri.Location = new System.Drawing.Point(42, 3);
            this.lblInfoAddBRAROVANAccessUri.Name = "lblInfoAddBRAROVANAccessUri";
            this.lblInfoAddBRAROVANAccessUri.Size = new System.Drawing.Size(433, 26);
            this.lblInfoAddBRAROVANAccessUri.TabIndex = 0;
            this.lblInfoAddBRAROVANAccessUri.Text = Daldevel.RemoteDesktopManager.Properties.UIResources.lblInfoAddBRAROVANAccessUri;
            this.lblInfoAddBRAROVANAccessUri.HyperlinkClick += new DevExpress.Utils.HyperlinkClickEventHandler(this.lblInfoAddBRAROVANAccessUri_HyperlinkClick);
            // 
            // lblUri
            // 
            this.lblUri.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblUri.Location = new System.Drawing.Point(13, 95);
            this.lblUri.Name = "lblUri";
            this.lblUri.Padding = new System.Windows.Forms.Padding(0, 3, 0, 0);
            this.lblUri.Size = new System.Drawing.Size(18, 16);
            this.lblUri.TabIndex = 1;
            this.lblUri.Text = "URI";
            // 
            // textEditAccessUri
            // 
            this.textEditAccessUri.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.textEditAccessUri.Location = new System.Drawing.Point(161, 93);
            this.textEditAccessUri.Name = "textEditAccessUri";
            this.textEditAccessUri.Size = new System.Drawing.Size(241, 20);
            this.textEditAccessUri.TabIndex = 2;
            this.textEditAccessUri.EditValueChanged += new System.EventHandler(this.Controls_EditValueChanged);
            // 
            // butAddAccessUris
            // 
            this.butAddAccessUris.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.butAddAccessUris.Location = new System.Drawing.Point(408, 93);
            this.butAddAccessUris.Name = "butAddAccessUris";
            this.butAddAccessUris.Size = new System.Drawing.Size(23, 21);
            this.butAddAccessUris.TabIndex = 131;
            this.butAddAccessUris.Click += new System.EventHandler(this.butAddAccessUris_Click);
            // 
            // cbxAccessUriProtocol
            // 
            this.cbxAccessUriProtocol.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.cbxAccessUriProtocol.EditValue = "https";
            this.cbxAccessUriProtocol.Location = new System.Drawing.Point(101, 93);
            this.cbxAccessUriProtocol.Name = "cbxAccessUriProtocol";
            this.cbxAccessUriProtocol.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbxAccessUriProtocol.Properties.Items.AddRange(new object[] {
            "https",
            "http"});
            this.cbxAccessUriProtocol.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cbxAccessUriProtocol.Size = new System.Drawing.Size(54, 20);
            this.cbxAccessUriProtocol.TabIndex = 143;
            this.cbxAccessUriProtocol.EditValueChanged += new System.EventHandler(this.cbxAccessUriProtocol_EditValueChanged);
            // 
            // UCAccessUriServerUpdate
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.AccessUriGroup);
            this.Name = "UCAccessUriServerUpdate";
            this.Size = new System.Drawing.Size(553, 371);
            ((System.ComponentModel.ISupportInitialize)(this.AccessUriGroup)).EndInit();
            this.AccessUriGroup.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlInformation)).EndInit();
            this.pnlInformation.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.imgInformation)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditAccessUri.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbxAccessUriProtocol.Properties)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
        private DevExpress.XtraEditors.GroupControl AccessUriGroup;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private DevExpress.XtraEditors.LabelControl lblUri;
        private SOLROTIA.Console.UI.Controls.LineLabelControl gbAccessUri;
        private DevExpress.XtraEditors.TextEdit textEditAccessUri;
        private DevExpress.XtraEditors.SimpleButton butAddAccessUris;
        private DevExpress.XtraEditors.HyperlinkLabelControl lblInfoAddBRAROVANAccessUri;
        private DevExpress.XtraEditors.PanelControl pnlInformation;
        private System.Windows.Forms.PictureBox imgInformation;
        private DevExpress.XtraEditors.ComboBoxEdit cbxAccessUriProtocol;
    }
}
