namespace SOLROTIA.Console.UI.UserControls
{
    partial class UCAddMissingSerialJWT
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Label lblInformation;
        private DevExpress.XtraGrid.GridControl gcLicenses;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewLicenses;
        private DevExpress.XtraGrid.Columns.GridColumn gbSerial;
        private DevExpress.XtraGrid.Columns.GridColumn gbToken;
        private System.Windows.Forms.BindingSource bindingSourceLicenses;
        private DevExpress.XtraEditors.LabelControl lblToken;
        private DevExpress.XtraEditors.MemoEdit memoToken;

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
            this.components = new System.ComponentModel.Container();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.lblInformation = new System.Windows.Forms.Label();
            this.gcLicenses = new DevExpress.XtraGrid.GridControl();
            this.bindingSourceLicenses = new System.Windows.Forms.BindingSource(this.components);
            this.gridViewLicenses = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gbSerial = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gbToken = new DevExpress.XtraGrid.Columns.GridColumn();
            this.lblToken = new DevExpress.XtraEditors.LabelControl();
            this.memoToken = new DevExpress.XtraEditors.MemoEdit();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gcLicenses)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceLicenses)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewLicenses)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.memoToken.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.lblInformation, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.gcLicenses, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.lblToken, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.memoToken, 0, 3);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.Padding = new System.Windows.Forms.Padding(10);
            this.tableLayoutPanel1.RowCount = 4;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 55F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 45F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(559, 293);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // lblInformation
            // 
            this.lblInformation.AutoSize = true;
            this.lblInformation.Name = "lblInformation";
            this.lblInformation.TabIndex = 0;
            this.lblInformation.Text = "Some licenses are missing JWT tokens. Enter the token of each license below.";
            // 
            // gcLicenses
            // 
            this.gcLicenses.DataSource = this.bindingSourceLicenses;
            this.gcLicenses.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gcLicenses.MainView = this.gridViewLicenses;
            this.gcLicenses.Name = "gcLicenses";
            this.gcLicenses.TabIndex = 1;
            this.gcLicenses.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewLicenses});
            // 
            // bindingSourceLicenses
            // 
            this.bindingSourceLicenses.CurrentChanged += new System.EventHandler(this.BindingSourceLicenses_CurrentChanged);
            // 
            // gridViewLicenses
            // 
            this.gridViewLicenses.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gbSerial,
            this.gbToken});
            this.gridViewLicenses.GridControl = this.gcLicenses;
            this.gridViewLicenses.Name = "gridViewLicenses";
            this.gridViewLicenses.OptionsBehavior.Editable = false;
            this.gridViewLicenses.OptionsCustomization.AllowFilter = false;
            this.gridViewLicenses.OptionsCustomization.AllowGroup = false;
            this.gridViewLicenses.OptionsView.ShowGroupPanel = false;
            // 
            // gbSerial
            // 
            this.gbSerial.Caption = "Serial";
            this.gbSerial.FieldName = "OSC";
            this.gbSerial.Name = "gbSerial";
            this.gbSerial.OptionsColumn.AllowEdit = false;
            this.gbSerial.Visible = true;
            this.gbSerial.VisibleIndex = 0;
            // 
            // gbToken
            // 
            this.gbToken.Caption = "JWT token";
            this.gbToken.FieldName = "SerialJwt";
            this.gbToken.Name = "gbToken";
            this.gbToken.OptionsColumn.AllowEdit = false;
            this.gbToken.Visible = true;
            this.gbToken.VisibleIndex = 1;
            // 
            // lblToken
            // 
            this.lblToken.Name = "lblToken";
            this.lblToken.TabIndex = 2;
            this.lblToken.Text = "JWT token of the selected license";
            // 
            // memoToken
            // 
            this.memoToken.Dock = System.Windows.Forms.DockStyle.Fill;
            this.memoToken.Name = "memoToken";
            this.memoToken.TabIndex = 3;
            this.memoToken.EditValueChanged += new System.EventHandler(this.MemoToken_EditValueChanged);
            // 
            // UCAddMissingSerialJWT
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "UCAddMissingSerialJWT";
            this.Size = new System.Drawing.Size(559, 293);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gcLicenses)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceLicenses)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewLicenses)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.memoToken.Properties)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
