using DevExpress.Utils;

namespace SOLROTIA.Console.UI.Form.RecoveryKit
{
    partial class FrmSelectSecret
    {
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraGrid.GridControl gcSecretNames;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewSecretNames;
        private System.Windows.Forms.BindingSource bindingSource;
        private DevExpress.XtraGrid.Columns.GridColumn gbName;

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
            this.components = new System.ComponentModel.Container();
            this.gcSecretNames = new DevExpress.XtraGrid.GridControl();
            this.bindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.gridViewSecretNames = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gbName = new DevExpress.XtraGrid.Columns.GridColumn();
            ((System.ComponentModel.ISupportInitialize)(this.panelControlFooter)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gcSecretNames)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewSecretNames)).BeginInit();
            this.SuspendLayout();
            // 
            // panelControlFooter
            // 
            this.panelControlFooter.Location = new System.Drawing.Point(0, 257);
            this.panelControlFooter.Size = new System.Drawing.Size(434, 33);
            // 
            // butOptions
            // 
            this.butOptions.Size = new System.Drawing.Size(24, 27);
            // 
            // gcSecretNames
            // 
            this.gcSecretNames.DataSource = this.bindingSource;
            this.gcSecretNames.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gcSecretNames.Location = new System.Drawing.Point(0, 53);
            this.gcSecretNames.MainView = this.gridViewSecretNames;
            this.gcSecretNames.Name = "gcSecretNames";
            this.gcSecretNames.Size = new System.Drawing.Size(434, 204);
            this.gcSecretNames.TabIndex = 2;
            this.gcSecretNames.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewSecretNames});
            // 
            // gridViewSecretNames
            // 
            this.gridViewSecretNames.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gbName});
            this.gridViewSecretNames.GridControl = this.gcSecretNames;
            this.gridViewSecretNames.Name = "gridViewSecretNames";
            this.gridViewSecretNames.OptionsCustomization.AllowColumnMoving = false;
            this.gridViewSecretNames.OptionsCustomization.AllowColumnResizing = false;
            this.gridViewSecretNames.OptionsCustomization.AllowFilter = false;
            this.gridViewSecretNames.OptionsCustomization.AllowGroup = false;
            this.gridViewSecretNames.OptionsView.ShowGroupPanel = false;
            this.gridViewSecretNames.RowClick += new DevExpress.XtraGrid.Views.Grid.RowClickEventHandler(this.gridViewSecretNames_RowClick);
            // 
            // gbName
            // 
            this.gbName.Caption = "Name";
            this.gbName.FieldName = "Name";
            this.gbName.Name = "gbName";
            this.gbName.OptionsColumn.AllowEdit = false;
            this.gbName.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.True;
            this.gbName.OptionsColumn.AllowMove = false;
            this.gbName.OptionsColumn.AllowShowHide = false;
            this.gbName.OptionsColumn.AllowSize = false;
            this.gbName.Visible = true;
            this.gbName.VisibleIndex = 0;
            // 
            // FrmSelectSecret
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(434, 290);
            this.Controls.Add(this.gcSecretNames);
            this.Name = "FrmSelectSecret";
            this.Text = "FrmSelectSecret";
            this.Controls.SetChildIndex(this.panelControlFooter, 0);
            this.Controls.SetChildIndex(this.gcSecretNames, 0);
            ((System.ComponentModel.ISupportInitialize)(this.panelControlFooter)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gcSecretNames)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewSecretNames)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
