/*
 * Lets the user choose a SQL Server instance from a grid of server and instance names. The OK
 * button stays disabled until the binding source has a current ServerInstance. That state is set
 * once after the list is bound and again on each grid selection change. Pressing OK copies the
 * current item into SelectedInstance and closes the dialog.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.XtraGrid.Columns;
using SOLROTIA.Console.Common.Business.Database;
using SOLROTIA.Console.UI.Form.Base;
using SOLROTIA.Console.UI.Helper;

namespace SOLROTIA.Console.UI.Form.DatabaseInformation;

public class FrmSqlServerSelection : FrmBaseOkDialog
{
	private IContainer components;
    private DevExpress.XtraGrid.GridControl gcServers;
    private DevExpress.XtraGrid.Views.Grid.GridView gvMainView;
    private DevExpress.XtraGrid.Columns.GridColumn gbServerName;
    private DevExpress.XtraGrid.Columns.GridColumn lblInstanceName;
    /// <summary>
    /// Null until OK is pressed, because SetSelectedInstance is the only place that assigns it.
    /// </summary>
    public ServerInstance SelectedInstance { get; private set; }
    private System.Windows.Forms.BindingSource bindingSourceServer;
	public FrmSqlServerSelection(IEnumerable<ServerInstance> serverInstances)
	{
		HeaderLogo = ImageResourcesHelper.GetDashboardLarge("SQLServer");
		HeaderText = Daldevel.RemoteDesktopManager.Properties.UIResources.lblSqlServerSelection;
		bindingSourceServer.DataSource = serverInstances;
		gcServers.MainView.Focus();
		OkClick += OkEventClick;
        // Must follow the DataSource assignment, because Count and Current are read from the newly
        // bound list. An empty list leaves OK disabled.
        SetOkAccessibility();
	}

	protected override void OnInitializingComponent()
	{
		base.OnInitializingComponent();
		InitializeComponent();
	}

    private void GvMainView_SelectionChanged(object sender, SelectionChangedEventArgs e)
    {
        SetOkAccessibility();
    }

    private void OkEventClick(object o, EventArgs e)
    {
        SetSelectedInstance();
        Close();
    }

    private void SetOkAccessibility()
    {
        butOk.Enabled = bindingSourceServer.Count > 0 && bindingSourceServer.Current is SOLROTIA.Console.Common
            .Business.Database.ServerInstance;
    }

    private void SetSelectedInstance()
    {
        // The as-cast gives null instead of throwing when Current is not a ServerInstance.
        SelectedInstance = bindingSourceServer.Current as SOLROTIA.Console.Common.Business.Database.ServerInstance;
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
        this.gcServers = new DevExpress.XtraGrid.GridControl();
        this.bindingSourceServer = new System.Windows.Forms.BindingSource(this.components);
        this.gvMainView = new DevExpress.XtraGrid.Views.Grid.GridView();
        this.gbServerName = new DevExpress.XtraGrid.Columns.GridColumn();
        this.lblInstanceName = new DevExpress.XtraGrid.Columns.GridColumn();
        ((System.ComponentModel.ISupportInitialize)(this.panelControlFooter)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.gcServers)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.bindingSourceServer)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.gvMainView)).BeginInit();
        this.SuspendLayout();
        // 
        // panelControlFooter
        // 
        this.panelControlFooter.Location = new System.Drawing.Point(0, 289);
        this.panelControlFooter.Size = new System.Drawing.Size(486, 33);
        // 
        // butOptions
        // 
        this.butOptions.Size = new System.Drawing.Size(24, 23);
        // 
        // gcServers
        // 
        this.gcServers.DataSource = this.bindingSourceServer;
        this.gcServers.Dock = System.Windows.Forms.DockStyle.Fill;
        this.gcServers.Location = new System.Drawing.Point(0, 53);
        this.gcServers.MainView = this.gvMainView;
        this.gcServers.Name = "gcServers";
        this.gcServers.Size = new System.Drawing.Size(486, 236);
        this.gcServers.TabIndex = 2;
        this.gcServers.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvMainView});
        // 
        // bindingSourceServer
        // 
        this.bindingSourceServer.DataSource = typeof(ServerInstance);
        // 
        // gvMainView
        // 
        this.gvMainView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gbServerName,
            this.lblInstanceName});
        this.gvMainView.GridControl = this.gcServers;
        this.gvMainView.Name = "gvMainView";
        this.gvMainView.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.True;
        this.gvMainView.OptionsBehavior.Editable = false;
        this.gvMainView.OptionsSelection.EnableAppearanceFocusedCell = false;
        this.gvMainView.OptionsView.ShowGroupPanel = false;
        this.gvMainView.SelectionChanged += new DevExpress.Data.SelectionChangedEventHandler(this.GvMainView_SelectionChanged);
        // 
        // gbServerName
        // 
        this.gbServerName.Caption = "Server Name";
        this.gbServerName.FieldName = "ServerName";
        this.gbServerName.Name = "gbServerName";
        this.gbServerName.OptionsColumn.AllowFocus = false;
        this.gbServerName.UnboundType = DevExpress.Data.UnboundColumnType.String;
        this.gbServerName.Visible = true;
        this.gbServerName.VisibleIndex = 0;
        // 
        // lblInstanceName
        // 
        this.lblInstanceName.Caption = "Instance Name";
        this.lblInstanceName.FieldName = "InstanceName";
        this.lblInstanceName.Name = "lblInstanceName";
        this.lblInstanceName.OptionsColumn.AllowFocus = false;
        this.lblInstanceName.UnboundType = DevExpress.Data.UnboundColumnType.String;
        this.lblInstanceName.Visible = true;
        this.lblInstanceName.VisibleIndex = 1;
        // 
        // FrmSqlServerSelection
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.ClientSize = new System.Drawing.Size(486, 322);
        this.Controls.Add(this.gcServers);
        this.MinimumSize = new System.Drawing.Size(488, 354);
        this.Name = "FrmSqlServerSelection";
        this.Controls.SetChildIndex(this.panelControlFooter, 0);
        this.Controls.SetChildIndex(this.gcServers, 0);
        ((System.ComponentModel.ISupportInitialize)(this.panelControlFooter)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.gcServers)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.bindingSourceServer)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.gvMainView)).EndInit();
        this.ResumeLayout(false);
    }
}
