/*
 * Shows databases in a read-only grid and records the one the user picks in SelectedDatabase,
 * either through the OK button or by double-clicking a row. Both paths read the binding source's
 * current item and then close the dialog.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using SOLROTIA.Console.Common.Business.Database;
using SOLROTIA.Console.UI.Form.Base;
using SOLROTIA.Console.UI.Helper;

namespace SOLROTIA.Console.UI.Form.DatabaseInformation;

public class FrmDatabaseSelection : FrmBaseOkDialog
{
	private IContainer components;
    private DevExpress.XtraGrid.GridControl gridControl1;
    private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
    private DevExpress.XtraGrid.Columns.GridColumn gbName;
    private System.Windows.Forms.BindingSource bindingSourceDatabase;
    public SOLROTIA.Console.Common.Business.Database.Database SelectedDatabase;
	public FrmDatabaseSelection(IEnumerable<SOLROTIA.Console.Common.Business.Database.Database> databases)
	{
		HeaderLogo = ImageResourcesHelper.GetDashboardLarge("SQLServer");
		HeaderText = Daldevel.RemoteDesktopManager.Properties.UIResources.lblSelectFromList_SelectDatabaseFromList;
		// Replaces the design-time type binding with the real list, and the Name column reads each
		// item's Name property.
		bindingSourceDatabase.DataSource = databases;
		gridControl1.MainView.Focus();
		OkClick += SetSelectedDatabase;
	}

	protected override void OnInitializingComponent()
	{
		base.OnInitializingComponent();
		InitializeComponent();
	}

    private void GridView1_DoubleClick(object sender, System.EventArgs e)
    {
        SelectedDatabase = (SOLROTIA.Console.Common.Business.Database.Database)bindingSourceDatabase.Current;
        // The double-click path does not go through the OK button, so it sets DialogResult itself
        // before closing.
        DialogResult = System.Windows.Forms.DialogResult.OK;
        Close();
    }

    private void SetSelectedDatabase(object o,EventArgs e)
    {
	    // With an empty list Current is null, so SelectedDatabase is set to null.
	    SelectedDatabase = (SOLROTIA.Console.Common.Business.Database.Database)bindingSourceDatabase.Current;
	    Close();
	    // Unsubscribing keeps a later OK click from reading the selection again.
	    OkClick -= SetSelectedDatabase;
    }

	protected override void Dispose(bool disposing)
	{
		if (disposing && components != null)
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}

	private void InitializeComponent()
	{
        this.components = new System.ComponentModel.Container();
        this.gridControl1 = new DevExpress.XtraGrid.GridControl();
        this.bindingSourceDatabase = new System.Windows.Forms.BindingSource(this.components);
        this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
        this.gbName = new DevExpress.XtraGrid.Columns.GridColumn();
        ((System.ComponentModel.ISupportInitialize)(this.panelControlFooter)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.bindingSourceDatabase)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
        this.SuspendLayout();
        // 
        // panelControlFooter
        // 
        this.panelControlFooter.Size = new System.Drawing.Size(426, 33);
        // 
        // butOptions
        // 
        this.butOptions.Size = new System.Drawing.Size(24, 27);
        // 
        // gridControl1
        // 
        this.gridControl1.DataSource = this.bindingSourceDatabase;
        this.gridControl1.Dock = System.Windows.Forms.DockStyle.Fill;
        this.gridControl1.Location = new System.Drawing.Point(0, 53);
        this.gridControl1.MainView = this.gridView1;
        this.gridControl1.Name = "gridControl1";
        this.gridControl1.Size = new System.Drawing.Size(426, 235);
        this.gridControl1.TabIndex = 2;
        this.gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView1});
        // 
        // bindingSourceDatabase
        // 
        this.bindingSourceDatabase.DataSource = typeof(SOLROTIA.Console.Common.Business.Database.Database);
        // 
        // gridView1
        // 
        this.gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gbName});
        this.gridView1.GridControl = this.gridControl1;
        this.gridView1.Name = "gridView1";
        this.gridView1.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.True;
        this.gridView1.OptionsBehavior.Editable = false;
        this.gridView1.OptionsSelection.EnableAppearanceFocusedCell = false;
        this.gridView1.OptionsView.ShowGroupPanel = false;
        this.gridView1.DoubleClick += new System.EventHandler(this.GridView1_DoubleClick);
        // 
        // gbName
        // 
        this.gbName.Caption = "Name";
        this.gbName.FieldName = "Name";
        this.gbName.Name = "gbName";
        this.gbName.OptionsColumn.AllowFocus = false;
        this.gbName.UnboundType = DevExpress.Data.UnboundColumnType.String;
        this.gbName.Visible = true;
        this.gbName.VisibleIndex = 0;
        // 
        // FrmDatabaseSelection
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.ClientSize = new System.Drawing.Size(426, 321);
        this.Controls.Add(this.gridControl1);
        this.MinimumSize = new System.Drawing.Size(428, 353);
        this.Name = "FrmDatabaseSelection";
        this.Controls.SetChildIndex(this.panelControlFooter, 0);
        this.Controls.SetChildIndex(this.gridControl1, 0);
        ((System.ComponentModel.ISupportInitialize)(this.panelControlFooter)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.bindingSourceDatabase)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
        this.ResumeLayout(false);
    }
}
