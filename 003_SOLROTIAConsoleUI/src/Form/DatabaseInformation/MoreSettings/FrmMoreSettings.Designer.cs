namespace SOLROTIA.Console.UI.Form.DatabaseInformation.MoreSettings
{
    partial class FrmMoreSettings
    {
        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraGrid.GridControl gcSettings;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewSettings;
        private DevExpress.XtraGrid.Columns.GridColumn gbSetting;
        private System.Windows.Forms.BindingSource bindingSourceSettings;
        private System.Windows.Forms.FlowLayoutPanel flowButtons;
        private DevExpress.XtraEditors.SimpleButton butAdd;
        private DevExpress.XtraEditors.SimpleButton butRemove;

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
            this.gcSettings = new DevExpress.XtraGrid.GridControl();
            this.bindingSourceSettings = new System.Windows.Forms.BindingSource(this.components);
            this.gridViewSettings = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gbSetting = new DevExpress.XtraGrid.Columns.GridColumn();
            this.flowButtons = new System.Windows.Forms.FlowLayoutPanel();
            this.butAdd = new DevExpress.XtraEditors.SimpleButton();
            this.butRemove = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.panelControlFooter)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gcSettings)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceSettings)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewSettings)).BeginInit();
            this.flowButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelControlFooter
            // 
            this.panelControlFooter.Location = new System.Drawing.Point(0, 288);
            this.panelControlFooter.Size = new System.Drawing.Size(444, 33);
            // 
            // gcSettings
            // 
            this.gcSettings.DataSource = this.bindingSourceSettings;
            this.gcSettings.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gcSettings.Location = new System.Drawing.Point(0, 53);
            this.gcSettings.MainView = this.gridViewSettings;
            this.gcSettings.Name = "gcSettings";
            this.gcSettings.Size = new System.Drawing.Size(344, 235);
            this.gcSettings.TabIndex = 2;
            this.gcSettings.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewSettings});
            // 
            // gridViewSettings
            // 
            this.gridViewSettings.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gbSetting});
            this.gridViewSettings.GridControl = this.gcSettings;
            this.gridViewSettings.Name = "gridViewSettings";
            this.gridViewSettings.OptionsBehavior.Editable = false;
            this.gridViewSettings.OptionsCustomization.AllowFilter = false;
            this.gridViewSettings.OptionsCustomization.AllowGroup = false;
            this.gridViewSettings.OptionsView.ShowGroupPanel = false;
            // 
            // gbSetting
            // 
            this.gbSetting.Caption = "Setting";
            this.gbSetting.FieldName = "Setting";
            this.gbSetting.Name = "gbSetting";
            this.gbSetting.OptionsColumn.AllowEdit = false;
            this.gbSetting.Visible = true;
            this.gbSetting.VisibleIndex = 0;
            // 
            // flowButtons
            // 
            this.flowButtons.Controls.Add(this.butAdd);
            this.flowButtons.Controls.Add(this.butRemove);
            this.flowButtons.Dock = System.Windows.Forms.DockStyle.Right;
            this.flowButtons.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.flowButtons.Location = new System.Drawing.Point(344, 53);
            this.flowButtons.Name = "flowButtons";
            this.flowButtons.Padding = new System.Windows.Forms.Padding(6);
            this.flowButtons.Size = new System.Drawing.Size(100, 235);
            this.flowButtons.TabIndex = 3;
            // 
            // butAdd
            // 
            this.butAdd.Name = "butAdd";
            this.butAdd.Size = new System.Drawing.Size(85, 23);
            this.butAdd.TabIndex = 0;
            this.butAdd.Text = "Add";
            this.butAdd.Click += new System.EventHandler(this.ButAdd_Click);
            // 
            // butRemove
            // 
            this.butRemove.Name = "butRemove";
            this.butRemove.Size = new System.Drawing.Size(85, 23);
            this.butRemove.TabIndex = 1;
            this.butRemove.Text = "Remove";
            this.butRemove.Click += new System.EventHandler(this.ButRemove_Click);
            // 
            // FrmMoreSettings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(444, 321);
            this.Controls.Add(this.gcSettings);
            this.Controls.Add(this.flowButtons);
            this.MinimumSize = new System.Drawing.Size(400, 300);
            this.Name = "FrmMoreSettings";
            this.Text = "More settings";
            this.Controls.SetChildIndex(this.panelControlFooter, 0);
            this.Controls.SetChildIndex(this.flowButtons, 0);
            this.Controls.SetChildIndex(this.gcSettings, 0);
            ((System.ComponentModel.ISupportInitialize)(this.panelControlFooter)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gcSettings)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceSettings)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewSettings)).EndInit();
            this.flowButtons.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
