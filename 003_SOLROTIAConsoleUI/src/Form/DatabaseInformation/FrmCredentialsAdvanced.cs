/*
 * A modal dialog that collects three sets of database credentials (management tools, scheduler
 * service and web application) and returns them as a CredentialsAdvanced model, or null when the
 * user does not confirm with OK. Show builds the form, seeds the text boxes, runs SetControlState
 * once before display, and after OK reads the boxes back through ToCredentialsAdvanced. Under
 * integrated security the credential boxes and test buttons are disabled, and the usernames shown
 * come from the current Windows identity or the runner usernames. Each section can test its
 * credentials against a cloned connection string, and the scheduler and web sections can apply
 * least permissions or save them as a SQL script. Editing a username box re-runs the matching
 * state method so the least-permission buttons follow the entered text.
 */
using System;
using System.IO;
using System.Security.Principal;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using SOLROTIA.Console.Common.Business.Argument;
using SOLROTIA.Console.Common.Business.Database;
using SOLROTIA.Console.Common.Business.Helper;
using SOLROTIA.Console.Common.Business.Instance.Enums;
using SOLROTIA.Console.Common.Business.Manager;
using SOLROTIA.Console.UI.Actions;
using SOLROTIA.Console.UI.Business;
using SOLROTIA.Console.UI.Business.Models;
using SOLROTIA.Console.UI.Controls;
using SOLROTIA.Console.UI.Form.Base;
using SOLROTIA.Console.UI.Helper;
using SOLROTIA.Console.UI.Models;
using Daldevel.RemoteDesktopManager.Properties;

namespace SOLROTIA.Console.UI.Form.DatabaseInformation
{
    public class FrmCredentialsAdvanced : FrmBaseOkDialog
    {
        public FrmCredentialsAdvanced()
        {
            HeaderLogo = ImageResourcesHelper.GetDashboardLarge("SQLServer");
        }

        public ConnectionStringParameters ConnectionStringParameters { get; set; }

        public string InstanceId { get; set; }

        private InstanceType InstanceType { get; set; }

        private bool ShowLeastPermission { get; set; }

        private bool ShowVaultCredentials { get; set; }

        /// <summary>
        /// True only when the caller allowed least-permission scripts and the connection's engine
        /// reports user least-permission support; it reads ConnectionStringParameters, so it cannot
        /// be evaluated before that property is set.
        /// </summary>
        private bool SupportsLeastPermissions => SupportsLeastPermissionsScripts && ConnectionStringParameters.Engine.SupportsUserLeastPermissions();

        private bool SupportsLeastPermissionsScripts { get; set; }

        /// <summary>
        /// The passed credentials are only read; the result is a new object built from the box
        /// contents. Both connectionStringParameters and credentialsAdvanced are dereferenced
        /// without checks. With IntegratedSecurity true, the tools username comes from
        /// WindowsIdentity.GetCurrent().Name instead of credentialsAdvanced.
        /// </summary>
        public static SOLROTIA.Console.UI.Business.Models.CredentialsAdvanced Show(IWin32Window owner, ConnectionStringParameters connectionStringParameters, SOLROTIA.Console.UI.Business.Models.CredentialsAdvanced credentialsAdvanced, InstanceType instanceType, bool showLeastPermission = false, bool supportsLeastPermissions = false, string instanceId = null, bool showVaultCredentials = true)
        {
            // Initializers run in written order, so the parameters and flags are assigned before
            // the text boxes, whose EditValueChanged handlers read them. ShowVaultCredentials is
            // assigned last, so any state computed by handlers during these assignments can see it
            // as false.
            FrmCredentialsAdvanced frm = new FrmCredentialsAdvanced
            {
                ConnectionStringParameters = connectionStringParameters,
                InstanceId = instanceId,
                InstanceType = instanceType,
                ShowLeastPermission = showLeastPermission,
                SupportsLeastPermissionsScripts = supportsLeastPermissions,

                txtUsernameTools = {Text = connectionStringParameters.IntegratedSecurity ? UsernameHelper.FormatUsername(WindowsIdentity.GetCurrent().Name) : credentialsAdvanced.ManagementToolsUsername},
                txtPasswordTools = {Text = credentialsAdvanced.ManagementToolsPassword},

                txtUsernameScheduler = {Text = connectionStringParameters.IntegratedSecurity ? UsernameHelper.FormatUsername(credentialsAdvanced.SchedulerRunnerUsername) : credentialsAdvanced.SchedulerUsername},
                txtPasswordScheduler = {Text = credentialsAdvanced.SchedulerPassword},

                txtUsernameWeb = {Text = connectionStringParameters.IntegratedSecurity ? UsernameHelper.FormatUsername(credentialsAdvanced.WebApplicationRunnerUsername) : credentialsAdvanced.WebApplicationUsername},
                txtPasswordWeb = {Text = credentialsAdvanced.WebApplicationPassword},

                ShowVaultCredentials = showVaultCredentials
            };

            // Recomputes enabled and visible states now that every initializer value, including
            // ShowVaultCredentials, is in place.
            frm.SetControlState();

            // Show FrmOkBase
            return frm.ShowDialog(owner) != DialogResult.OK ? null : frm.ToCredentialsAdvanced();
        }

        /// <summary>
        /// The placeholder captions and tooltips written during InitializeComponent are replaced
        /// afterwards with resource text, so these assignments must follow it.
        /// </summary>
        protected override void OnInitializingComponent()
        {
            base.OnInitializingComponent();

            InitializeComponent();

            butGenerateSchedulerScript.Caption = $"{UIResources.lblGenerateScript}...";
            butGenerateVaultScript.Caption = $"{UIResources.lblGenerateScript}...";

            butApplyLeastPermissions.ToolTip = UIResources.lblApplyLeastPermissions;
            butApplyLeastPermissions1.ToolTip = UIResources.lblApplyLeastPermissions;
        }

        private void butApplySchedulerLeastPermissions_Click(object sender, EventArgs e)
        {
            // Arguments are built from the current box text at click time; the command runs
            // through a console action whose logger reports to this form, and a false result shows
            // an error that points to the logs.
            if (new ApplySchedulerLeastPermissionsCommand(GetSchedulerLeastPermissionsArguments()).ToConsoleAction(LogManager.GetLogger(new MessageLogger(this))).Execute())
                MessageHelper.Information(this, MsgResources.LeastPermissionsApplied);
            else
                MessageHelper.Error(this, MsgResources.OperationFailedSeeLogsForMoreInformation, false);
        }

        private void butApplyVaultLeastPermissions_Click(object sender, EventArgs e)
        {
            if (new ApplyVaultLeastPermissionsCommand(GetVaultLeastPermissionsArguments()).ToConsoleAction(LogManager.GetLogger(new MessageLogger(this))).Execute())
                MessageHelper.Information(this, MsgResources.LeastPermissionsApplied);
            else
                MessageHelper.Error(this, MsgResources.OperationFailedSeeLogsForMoreInformation, false);
        }

        private void butGenerateSchedulerScript_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // The file name is reset on each use because the save dialog is shared with the web
            // script handler.
            sfdLeastPermissionsScript.FileName = "SchedulerLeastPermissions.sql";

            if (sfdLeastPermissionsScript.ShowDialog(ParentForm) != DialogResult.OK)
                return;

            // GenerateScript receives a callback that writes the script text to the chosen path,
            // replacing any existing file there.
            if (new GenerateSchedulerLeastPermissionsScriptCommand(GetSchedulerLeastPermissionsArguments()).GenerateScript(LogManager.GetLogger(new MessageLogger(this)), script => File.WriteAllText(sfdLeastPermissionsScript.FileName, script)))
                MessageHelper.Information(this, string.Format(MsgResources.FileSaved, sfdLeastPermissionsScript.FileName));
            else
                MessageHelper.Error(this, MsgResources.OperationFailedSeeLogsForMoreInformation, false);
        }

        private void butGenerateVaultScript_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            sfdLeastPermissionsScript.FileName = "VaultLeastPermissions.sql";

            // Cancelling the dialog ends the handler with no message.
            if (sfdLeastPermissionsScript.ShowDialog(ParentForm) != DialogResult.OK)
                return;

            if (new GenerateVaultLeastPermissionsScriptCommand(GetVaultLeastPermissionsArguments()).GenerateScript(LogManager.GetLogger(new MessageLogger(this)), script => File.WriteAllText(sfdLeastPermissionsScript.FileName, script)))
                MessageHelper.Information(this, string.Format(MsgResources.FileSaved, sfdLeastPermissionsScript.FileName));
            else
                MessageHelper.Error(this, MsgResources.OperationFailedSeeLogsForMoreInformation, false);
        }

        /// <summary>
        /// Asks DatabaseAction whether the database is contained, using a Clone of the parameters
        /// rather than the instance the form shares. It runs each time least-permission arguments
        /// are built, so every apply or generate click performs this check first.
        /// </summary>
        private bool Contained()
        {
            var action = new DatabaseAction("Advanced Credentials", splashScreenManager, this);
            var connectionStringParameters = ConnectionStringParameters.Clone();

            return action.Contained(connectionStringParameters);
        }

        /// <summary>
        /// Common argument base for both services. InstanceId is passed as SOLROTIAPath,
        /// UseWindowsUsers mirrors IntegratedSecurity, and the form's own
        /// ConnectionStringParameters instance is passed, not a clone.
        /// </summary>
        private LeastPermissionsArguments GetLeastPermissionsArguments()
        {
            return new LeastPermissionsArguments
            {
                SOLROTIAPath = InstanceId,
                UseWindowsUsers = ConnectionStringParameters.IntegratedSecurity,
                InstanceType = InstanceType,
                ConnectionStringParameters = ConnectionStringParameters
            };
        }

        private LeastPermissionsArguments GetSchedulerLeastPermissionsArguments()
        {
            var leastPermissionsArguments = GetLeastPermissionsArguments();
            // The scheduler box text is normalized by UsernameHelper.FormatUsername, so edits made
            // after the dialog opened are used.
            leastPermissionsArguments.DBUserName = UsernameHelper.FormatUsername(txtUsernameScheduler.Text, LogManager.GetLogger(new MessageLogger(this)));
            leastPermissionsArguments.InstanceType = InstanceType;
            // Calls Contained(), which goes through DatabaseAction before any command runs.
            leastPermissionsArguments.Contained = Contained();

            return leastPermissionsArguments;
        }

        private LeastPermissionsArguments GetVaultLeastPermissionsArguments()
        {
            var leastPermissionsArguments = GetLeastPermissionsArguments();
            // Same shape as the scheduler arguments, but the database user comes from the web
            // application box.
            leastPermissionsArguments.DBUserName = UsernameHelper.FormatUsername(txtUsernameWeb.Text, LogManager.GetLogger(new MessageLogger(this)));
            leastPermissionsArguments.InstanceType = InstanceType;
            leastPermissionsArguments.Contained = Contained();

            return leastPermissionsArguments;
        }

        /// <summary>
        /// Despite the variable name, integrated security controls Enabled, not Visible: when it is
        /// true the tools credentials and their test button are disabled.
        /// </summary>
        private void SetConsoleControlState()
        {
            var visibility = ConnectionStringParameters.IntegratedSecurity;

            txtUsernameTools.Enabled = !visibility;
            txtPasswordTools.Enabled = !visibility;

            butTestConnection1.Enabled = !visibility;
        }

        /// <summary>
        /// Runs all three sections; the scheduler and web rules compare against the tools username,
        /// so a tools change affects all of them.
        /// </summary>
        private void SetControlState()
        {
            SetConsoleControlState();
            SetSchedulerControlState();
            SetVaultControlState();
        }

        private void SetSchedulerControlState()
        {
            var visibility = ConnectionStringParameters.IntegratedSecurity;

            txtUsernameScheduler.Enabled = !visibility;
            txtPasswordScheduler.Enabled = !visibility;

            butTestConnection2.Enabled = !visibility;

            //Least Permission for Scheduler Service
            butApplyLeastPermissions.Visible = ShowLeastPermission;
            // && binds tighter than ||, so Shift bypasses only the username checks, never
            // SupportsLeastPermissions. Example: support true, scheduler "svc", tools "admin"
            // gives enabled; scheduler "admin" gives disabled unless Shift is held. ModifierKeys
            // is read only when this method runs, on setup or a username edit.
            butApplyLeastPermissions.Enabled = SupportsLeastPermissions && (!string.IsNullOrWhiteSpace(txtUsernameScheduler.Text) && txtUsernameScheduler.Text != txtUsernameTools.Text || ModifierKeys.HasFlag(Keys.Shift));
        }

        private void SetVaultControlState()
        {
            // Shows or hides the whole web section; when hidden, the method returns before any
            // enabled state is touched.
            SetVaultVisibility(ShowVaultCredentials);

            if (!ShowVaultCredentials)
                return;

            var visibility = ConnectionStringParameters.IntegratedSecurity;

            txtUsernameWeb.Enabled = !visibility;
            txtPasswordWeb.Enabled = !visibility;

            butTestConnection3.Enabled = !visibility;

            // Overrides the Visible value just set by SetVaultVisibility, so this apply button
            // appears only when the section is shown and ShowLeastPermission is true.
            butApplyLeastPermissions1.Visible = ShowLeastPermission;
            // Same rule as the scheduler button, checked against the web username instead.
            butApplyLeastPermissions1.Enabled = SupportsLeastPermissions && (!string.IsNullOrWhiteSpace(txtUsernameWeb.Text) && txtUsernameWeb.Text != txtUsernameTools.Text || ModifierKeys.HasFlag(Keys.Shift));
        }

        /// <summary>
        /// Sets one visibility flag on every control of the web section, including its header and
        /// description labels.
        /// </summary>
        private void SetVaultVisibility(bool visibility)
        {
            txtUsernameWeb.Visible = visibility;
            txtPasswordWeb.Visible = visibility;
            lblUserName3.Visible = visibility;
            lblPassword3.Visible = visibility;
            butTestConnection3.Visible = visibility;
            butApplyLeastPermissions1.Visible = visibility;
            lblApplicationVirtualDirectoryName.Visible = visibility;
            lblUsedByServerToReadAndWriteInDatabase.Visible = visibility;
        }

        private void simpleButtonTestManagementTools_Click(object sender, EventArgs e)
        {
            TestConnection(txtUsernameTools.Text, txtPasswordTools.Text);
        }

        private void simpleButtonTestSchedulerService_Click(object sender, EventArgs e)
        {
            TestConnection(txtUsernameScheduler.Text, txtPasswordScheduler.Text);
        }

        private void simpleButtonTestWebApplication_Click(object sender, EventArgs e)
        {
            TestConnection(txtUsernameWeb.Text, txtPasswordWeb.Text);
        }

        /// <summary>
        /// Only the user id and password of a cloned parameter set are replaced, so the form's
        /// shared parameters keep their values. The test buttons are disabled under integrated
        /// security, so this path runs with entered credentials.
        /// </summary>
        private void TestConnection(string username, string password)
        {
            var action = new DatabaseAction("Advanced Credentials", splashScreenManager, this);
            var connectionStringParameters = ConnectionStringParameters.Clone();
            connectionStringParameters.UserId = username;
            connectionStringParameters.Password = password;

            // The splash screen manager handed to DatabaseAction above is the form's shared
            // instance.
            action.TestConnectionString(connectionStringParameters);
        }

        /// <summary>
        /// Copies the six boxes as entered. Under integrated security the usernames are the
        /// displayed Windows names, since Show filled the boxes with them.
        /// </summary>
        private SOLROTIA.Console.UI.Business.Models.CredentialsAdvanced ToCredentialsAdvanced()
        {
            return new SOLROTIA.Console.UI.Business.Models.CredentialsAdvanced
            {
                ManagementToolsUsername = txtUsernameTools.Text,
                ManagementToolsPassword = txtPasswordTools.Text,

                SchedulerUsername = txtUsernameScheduler.Text,
                SchedulerPassword = txtPasswordScheduler.Text,

                WebApplicationUsername = txtUsernameWeb.Text,
                WebApplicationPassword = txtPasswordWeb.Text
            };
        }

        private void txtUsernameScheduler_EditValueChanged(object sender, EventArgs e)
        {
            // Only the scheduler section depends on this box, so only its state is recomputed.
            SetSchedulerControlState();
        }

        private void txtUsernameTools_EditValueChanged(object sender, EventArgs e)
        {
            // All sections are recomputed because both apply-button rules compare their username
            // with this box.
            SetControlState();
        }

        private void txtUsernameWeb_EditValueChanged(object sender, EventArgs e)
        {
            // Recomputes only the web section, whose apply-button rule reads this box.
            SetVaultControlState();
        }

#region Designer generated code

        /// <summary>
        /// Holds the popup menus, bar manager and save dialog created with it; Dispose releases
        /// them through this container.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private SimpleButton butTestConnection3;
        private TextEdit txtPasswordWeb;
        private TextEdit txtUsernameWeb;
        private SimpleButton butTestConnection2;
        private TextEdit txtUsernameScheduler;
        private TextEdit txtPasswordScheduler;
        private TextEdit txtUsernameTools;
        private TextEdit txtPasswordTools;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private DevExpress.XtraEditors.SimpleButton butTestConnection1;
        private DevExpress.XtraEditors.PanelControl panelControl3;
        private DevExpress.XtraEditors.LabelControl lblUsedToUpdateTheDatabase;
        private LineLabelControl gbManagementTools;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.LabelControl lblUsedByServerToReadAndWriteInDatabase;
        private LineLabelControl lblApplicationVirtualDirectoryName;
        private DevExpress.XtraEditors.LabelControl lblPassword3;
        private DevExpress.XtraEditors.LabelControl lblUserName3;
        private DevExpress.XtraEditors.LabelControl lblPassword2;
        private DevExpress.XtraEditors.LabelControl lblUserName2;
        private DevExpress.XtraEditors.LabelControl lblPassword1;
        private DevExpress.XtraEditors.LabelControl lblUserName1;
        private DevExpress.XtraEditors.PanelControl panelControl2;
        private DevExpress.XtraEditors.LabelControl lblUsedBySchedulerService;
        private LineLabelControl gbSchedulerService;
        /// <summary>
        /// Shared by every DatabaseAction the form creates, for connection tests and contained
        /// checks.
        /// </summary>
        private DevExpress.XtraSplashScreen.SplashScreenManager splashScreenManager;
        /// <summary>
        /// Scheduler apply button; its Click runs the apply command, and its drop-down holds the
        /// script generation item.
        /// </summary>
        private DevExpress.XtraEditors.DropDownButton butApplyLeastPermissions;
        private DevExpress.XtraBars.PopupMenu mnuVaultLeastPermissions;
        private DevExpress.XtraBars.BarButtonItem butGenerateVaultScript;
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        /// <summary>
        /// Web application apply button, with the same Click and drop-down arrangement as the
        /// scheduler one.
        /// </summary>
        private DevExpress.XtraEditors.DropDownButton butApplyLeastPermissions1;
        private DevExpress.XtraBars.BarButtonItem butGenerateSchedulerScript;
        private DevExpress.XtraBars.PopupMenu mnuSchedulerLeastPermissions;
        /// <summary>
        /// Shared by both script handlers, each of which sets its own default file name before
        /// showing it.
        /// </summary>
        private DevExpress.XtraEditors.XtraSaveFileDialog sfdLeastPermissionsScript;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // components is null until InitializeComponent runs, hence the check before disposing
            // it.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            butTestConnection3 = new SimpleButton();
            txtPasswordWeb = new TextEdit();
            txtUsernameWeb = new TextEdit();
            butTestConnection2 = new SimpleButton();
            txtUsernameScheduler = new TextEdit();
            txtPasswordScheduler = new TextEdit();
            txtUsernameTools = new TextEdit();
            txtPasswordTools = new TextEdit();
            tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            panelControl3 = new DevExpress.XtraEditors.PanelControl();
            lblUsedToUpdateTheDatabase = new DevExpress.XtraEditors.LabelControl();
            gbManagementTools = new LineLabelControl();
            panelControl1 = new DevExpress.XtraEditors.PanelControl();
            lblUsedByServerToReadAndWriteInDatabase = new DevExpress.XtraEditors.LabelControl();
            lblApplicationVirtualDirectoryName = new LineLabelControl();
            lblPassword3 = new DevExpress.XtraEditors.LabelControl();
            lblUserName3 = new DevExpress.XtraEditors.LabelControl();
            lblPassword2 = new DevExpress.XtraEditors.LabelControl();
            lblUserName2 = new DevExpress.XtraEditors.LabelControl();
            lblPassword1 = new DevExpress.XtraEditors.LabelControl();
            lblUserName1 = new DevExpress.XtraEditors.LabelControl();
            panelControl2 = new DevExpress.XtraEditors.PanelControl();
            lblUsedBySchedulerService = new DevExpress.XtraEditors.LabelControl();
            gbSchedulerService = new LineLabelControl();
            butTestConnection1 = new DevExpress.XtraEditors.SimpleButton();
            butApplyLeastPermissions = new DevExpress.XtraEditors.DropDownButton();
            mnuSchedulerLeastPermissions = new DevExpress.XtraBars.PopupMenu(components);
            butGenerateSchedulerScript = new DevExpress.XtraBars.BarButtonItem();
            barManager1 = new DevExpress.XtraBars.BarManager(components);
            barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            butGenerateVaultScript = new DevExpress.XtraBars.BarButtonItem();
            butApplyLeastPermissions1 = new DevExpress.XtraEditors.DropDownButton();
            mnuVaultLeastPermissions = new DevExpress.XtraBars.PopupMenu(components);
            splashScreenManager = new DevExpress.XtraSplashScreen.SplashScreenManager(this, typeof(SOLROTIA.Console.UI.Form.Loader.FrmLoader), true, true);
            sfdLeastPermissionsScript = new DevExpress.XtraEditors.XtraSaveFileDialog(components);
            ((System.ComponentModel.ISupportInitialize)panelControlFooter).BeginInit();
            ((System.ComponentModel.ISupportInitialize)txtPasswordWeb.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)txtUsernameWeb.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)txtUsernameScheduler.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)txtPasswordScheduler.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)txtUsernameTools.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)txtPasswordTools.Properties).BeginInit();
            tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)panelControl3).BeginInit();
            panelControl3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)panelControl1).BeginInit();
            panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)panelControl2).BeginInit();
            panelControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)mnuSchedulerLeastPermissions).BeginInit();
            ((System.ComponentModel.ISupportInitialize)barManager1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)mnuVaultLeastPermissions).BeginInit();
            SuspendLayout();
            //
            // panelControlFooter
            //
            panelControlFooter.Location = new System.Drawing.Point(0, 442);
            panelControlFooter.Size = new System.Drawing.Size(597, 33);
            //
            // butTestConnection3
            //
            butTestConnection3.Location = new System.Drawing.Point(413, 272);
            butTestConnection3.Name = "butTestConnection3";
            butTestConnection3.Size = new System.Drawing.Size(172, 20);
            butTestConnection3.TabIndex = 11;
            butTestConnection3.Text = "Test Connection";
            butTestConnection3.Click += new EventHandler(simpleButtonTestWebApplication_Click);
            //
            // txtPasswordWeb
            //
            txtPasswordWeb.Location = new System.Drawing.Point(188, 298);
            txtPasswordWeb.Name = "txtPasswordWeb";
            txtPasswordWeb.Properties.PasswordChar = '●';
            txtPasswordWeb.Size = new System.Drawing.Size(219, 20);
            txtPasswordWeb.TabIndex = 9;
            //
            // txtUsernameWeb
            //
            txtUsernameWeb.Location = new System.Drawing.Point(188, 272);
            txtUsernameWeb.Name = "txtUsernameWeb";
            txtUsernameWeb.Size = new System.Drawing.Size(219, 20);
            txtUsernameWeb.TabIndex = 8;
            txtUsernameWeb.EditValueChanged += new EventHandler(txtUsernameWeb_EditValueChanged);
            //
            // butTestConnection2
            //
            butTestConnection2.Location = new System.Drawing.Point(413, 165);
            butTestConnection2.Name = "butTestConnection2";
            butTestConnection2.Size = new System.Drawing.Size(172, 20);
            butTestConnection2.TabIndex = 7;
            butTestConnection2.Text = "Test Connection";
            butTestConnection2.Click += new EventHandler(simpleButtonTestSchedulerService_Click);
            //
            // txtUsernameScheduler
            //
            txtUsernameScheduler.Location = new System.Drawing.Point(188, 165);
            txtUsernameScheduler.Name = "txtUsernameScheduler";
            txtUsernameScheduler.Size = new System.Drawing.Size(219, 20);
            txtUsernameScheduler.TabIndex = 4;
            txtUsernameScheduler.EditValueChanged += new EventHandler(txtUsernameScheduler_EditValueChanged);
            //
            // txtPasswordScheduler
            //
            txtPasswordScheduler.Location = new System.Drawing.Point(188, 191);
            txtPasswordScheduler.Name = "txtPasswordScheduler";
            txtPasswordScheduler.Properties.PasswordChar = '●';
            txtPasswordScheduler.Size = new System.Drawing.Size(219, 20);
            txtPasswordScheduler.TabIndex = 5;
            //
            // txtUsernameTools
            //
            txtUsernameTools.Location = new System.Drawing.Point(188, 58);
            txtUsernameTools.Name = "txtUsernameTools";
            txtUsernameTools.Size = new System.Drawing.Size(219, 20);
            txtUsernameTools.TabIndex = 0;
            txtUsernameTools.EditValueChanged += new EventHandler(txtUsernameTools_EditValueChanged);
            //
            // txtPasswordTools
            //
            txtPasswordTools.Location = new System.Drawing.Point(188, 84);
            txtPasswordTools.Name = "txtPasswordTools";
            txtPasswordTools.Properties.PasswordChar = '●';
            txtPasswordTools.Size = new System.Drawing.Size(219, 20);
            txtPasswordTools.TabIndex = 1;
            //
            // tableLayoutPanel1
            //
            tableLayoutPanel1.ColumnCount = 3;
            tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 175F));
            tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 225F));
            tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 201F));
            tableLayoutPanel1.Controls.Add(panelControl3, 0, 0);
            tableLayoutPanel1.Controls.Add(panelControl1, 0, 6);
            tableLayoutPanel1.Controls.Add(lblPassword3, 0, 8);
            tableLayoutPanel1.Controls.Add(txtPasswordWeb, 1, 8);
            tableLayoutPanel1.Controls.Add(lblUserName3, 0, 7);
            tableLayoutPanel1.Controls.Add(txtUsernameWeb, 1, 7);
            tableLayoutPanel1.Controls.Add(txtPasswordScheduler, 1, 5);
            tableLayoutPanel1.Controls.Add(lblPassword2, 0, 5);
            tableLayoutPanel1.Controls.Add(lblUserName2, 0, 4);
            tableLayoutPanel1.Controls.Add(txtPasswordTools, 1, 2);
            tableLayoutPanel1.Controls.Add(lblPassword1, 0, 2);
            tableLayoutPanel1.Controls.Add(lblUserName1, 0, 1);
            tableLayoutPanel1.Controls.Add(txtUsernameScheduler, 1, 4);
            tableLayoutPanel1.Controls.Add(panelControl2, 0, 3);
            tableLayoutPanel1.Controls.Add(butTestConnection2, 2, 4);
            tableLayoutPanel1.Controls.Add(butTestConnection3, 2, 7);
            tableLayoutPanel1.Controls.Add(txtUsernameTools, 1, 1);
            tableLayoutPanel1.Controls.Add(butTestConnection1, 2, 1);
            tableLayoutPanel1.Controls.Add(butApplyLeastPermissions, 2, 5);
            tableLayoutPanel1.Controls.Add(butApplyLeastPermissions1, 2, 8);
            tableLayoutPanel1.Location = new System.Drawing.Point(0, 53);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            tableLayoutPanel1.Padding = new System.Windows.Forms.Padding(10);
            tableLayoutPanel1.RowCount = 10;
            tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 45F));
            tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 55F));
            tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 55F));
            tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            tableLayoutPanel1.Size = new System.Drawing.Size(621, 388);
            tableLayoutPanel1.TabIndex = 100;
            //
            // panelControl3
            //
            panelControl3.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            tableLayoutPanel1.SetColumnSpan(panelControl3, 3);
            panelControl3.Controls.Add(lblUsedToUpdateTheDatabase);
            panelControl3.Controls.Add(gbManagementTools);
            panelControl3.Dock = System.Windows.Forms.DockStyle.Fill;
            panelControl3.Location = new System.Drawing.Point(13, 13);
            panelControl3.Name = "panelControl3";
            panelControl3.Size = new System.Drawing.Size(595, 39);
            panelControl3.TabIndex = 101;
            //
            // lblUsedToUpdateTheDatabase
            //
            lblUsedToUpdateTheDatabase.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Italic);
            lblUsedToUpdateTheDatabase.Appearance.ForeColor = System.Drawing.SystemColors.GrayText;
            lblUsedToUpdateTheDatabase.Appearance.Options.UseFont = true;
            lblUsedToUpdateTheDatabase.Appearance.Options.UseForeColor = true;
            lblUsedToUpdateTheDatabase.Dock = System.Windows.Forms.DockStyle.Fill;
            lblUsedToUpdateTheDatabase.Location = new System.Drawing.Point(0, 22);
            lblUsedToUpdateTheDatabase.Name = "lblUsedToUpdateTheDatabase";
            lblUsedToUpdateTheDatabase.Size = new System.Drawing.Size(282, 13);
            lblUsedToUpdateTheDatabase.TabIndex = 129;
            lblUsedToUpdateTheDatabase.Text = "Used to update the database (add tables, modify fields...)";
            //
            // gbManagementTools
            //
            gbManagementTools.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            gbManagementTools.Dock = System.Windows.Forms.DockStyle.Top;
            gbManagementTools.LineVisible = true;
            gbManagementTools.Location = new System.Drawing.Point(0, 0);
            gbManagementTools.Name = "gbManagementTools";
            gbManagementTools.Size = new System.Drawing.Size(595, 22);
            gbManagementTools.TabIndex = 126;
            gbManagementTools.Text = "Management Tools";
            //
            // panelControl1
            //
            panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            tableLayoutPanel1.SetColumnSpan(panelControl1, 3);
            panelControl1.Controls.Add(lblUsedByServerToReadAndWriteInDatabase);
            panelControl1.Controls.Add(lblApplicationVirtualDirectoryName);
            panelControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            panelControl1.Location = new System.Drawing.Point(13, 217);
            panelControl1.Name = "panelControl1";
            panelControl1.Padding = new System.Windows.Forms.Padding(0, 10, 0, 0);
            panelControl1.Size = new System.Drawing.Size(595, 49);
            panelControl1.TabIndex = 101;
            //
            // lblUsedByServerToReadAndWriteInDatabase
            //
            lblUsedByServerToReadAndWriteInDatabase.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Italic);
            lblUsedByServerToReadAndWriteInDatabase.Appearance.ForeColor = System.Drawing.SystemColors.GrayText;
            lblUsedByServerToReadAndWriteInDatabase.Appearance.Options.UseFont = true;
            lblUsedByServerToReadAndWriteInDatabase.Appearance.Options.UseForeColor = true;
            lblUsedByServerToReadAndWriteInDatabase.Dock = System.Windows.Forms.DockStyle.Fill;
            lblUsedByServerToReadAndWriteInDatabase.Location = new System.Drawing.Point(0, 32);
            lblUsedByServerToReadAndWriteInDatabase.Name = "lblUsedByServerToReadAndWriteInDatabase";
            lblUsedByServerToReadAndWriteInDatabase.Size = new System.Drawing.Size(361, 13);
            lblUsedByServerToReadAndWriteInDatabase.TabIndex = 131;
            lblUsedByServerToReadAndWriteInDatabase.Text = "Used by the Daldevel Server to read and write the data in the database";
            //
            // lblApplicationVirtualDirectoryName
            //
            lblApplicationVirtualDirectoryName.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            lblApplicationVirtualDirectoryName.Dock = System.Windows.Forms.DockStyle.Top;
            lblApplicationVirtualDirectoryName.LineVisible = true;
            lblApplicationVirtualDirectoryName.Location = new System.Drawing.Point(0, 10);
            lblApplicationVirtualDirectoryName.Name = "lblApplicationVirtualDirectoryName";
            lblApplicationVirtualDirectoryName.Size = new System.Drawing.Size(595, 22);
            lblApplicationVirtualDirectoryName.TabIndex = 128;
            lblApplicationVirtualDirectoryName.Text = "Web Application";
            //
            // lblPassword3
            //
            lblPassword3.Dock = System.Windows.Forms.DockStyle.Top;
            lblPassword3.Location = new System.Drawing.Point(13, 298);
            lblPassword3.Name = "lblPassword3";
            lblPassword3.Padding = new System.Windows.Forms.Padding(0, 3, 0, 0);
            lblPassword3.Size = new System.Drawing.Size(46, 16);
            lblPassword3.TabIndex = 88;
            lblPassword3.Text = "Password";
            //
            // lblUserName3
            //
            lblUserName3.Dock = System.Windows.Forms.DockStyle.Top;
            lblUserName3.Location = new System.Drawing.Point(13, 272);
            lblUserName3.Name = "lblUserName3";
            lblUserName3.Padding = new System.Windows.Forms.Padding(0, 3, 0, 0);
            lblUserName3.Size = new System.Drawing.Size(48, 16);
            lblUserName3.TabIndex = 87;
            lblUserName3.Text = "Username";
            //
            // lblPassword2
            //
            lblPassword2.Dock = System.Windows.Forms.DockStyle.Top;
            lblPassword2.Location = new System.Drawing.Point(13, 191);
            lblPassword2.Name = "lblPassword2";
            lblPassword2.Padding = new System.Windows.Forms.Padding(0, 3, 0, 0);
            lblPassword2.Size = new System.Drawing.Size(46, 16);
            lblPassword2.TabIndex = 83;
            lblPassword2.Text = "Password";
            //
            // lblUserName2
            //
            lblUserName2.Dock = System.Windows.Forms.DockStyle.Top;
            lblUserName2.Location = new System.Drawing.Point(13, 165);
            lblUserName2.Name = "lblUserName2";
            lblUserName2.Padding = new System.Windows.Forms.Padding(0, 3, 0, 0);
            lblUserName2.Size = new System.Drawing.Size(48, 16);
            lblUserName2.TabIndex = 82;
            lblUserName2.Text = "Username";
            //
            // lblPassword1
            //
            lblPassword1.Dock = System.Windows.Forms.DockStyle.Top;
            lblPassword1.Location = new System.Drawing.Point(13, 84);
            lblPassword1.Name = "lblPassword1";
            lblPassword1.Padding = new System.Windows.Forms.Padding(0, 3, 0, 0);
            lblPassword1.Size = new System.Drawing.Size(46, 16);
            lblPassword1.TabIndex = 70;
            lblPassword1.Text = "Password";
            //
            // lblUserName1
            //
            lblUserName1.Dock = System.Windows.Forms.DockStyle.Top;
            lblUserName1.Location = new System.Drawing.Point(13, 58);
            lblUserName1.Name = "lblUserName1";
            lblUserName1.Padding = new System.Windows.Forms.Padding(0, 3, 0, 0);
            lblUserName1.Size = new System.Drawing.Size(48, 16);
            lblUserName1.TabIndex = 71;
            lblUserName1.Text = "Username";
            //
            // panelControl2
            //
            panelControl2.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            tableLayoutPanel1.SetColumnSpan(panelControl2, 3);
            panelControl2.Controls.Add(lblUsedBySchedulerService);
            panelControl2.Controls.Add(gbSchedulerService);
            panelControl2.Dock = System.Windows.Forms.DockStyle.Fill;
            panelControl2.Location = new System.Drawing.Point(13, 110);
            panelControl2.Name = "panelControl2";
            panelControl2.Padding = new System.Windows.Forms.Padding(0, 10, 0, 0);
            panelControl2.Size = new System.Drawing.Size(595, 49);
            panelControl2.TabIndex = 101;
            //
            // lblUsedBySchedulerService
            //
            lblUsedBySchedulerService.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Italic);
            lblUsedBySchedulerService.Appearance.ForeColor = System.Drawing.SystemColors.GrayText;
            lblUsedBySchedulerService.Appearance.Options.UseFont = true;
            lblUsedBySchedulerService.Appearance.Options.UseForeColor = true;
            lblUsedBySchedulerService.Dock = System.Windows.Forms.DockStyle.Fill;
            lblUsedBySchedulerService.Location = new System.Drawing.Point(0, 32);
            lblUsedBySchedulerService.Name = "lblUsedBySchedulerService";
            lblUsedBySchedulerService.Size = new System.Drawing.Size(454, 13);
            lblUsedBySchedulerService.TabIndex = 130;
            lblUsedBySchedulerService.Text = "Used by the scheduler service to manage reccurent tasks (notifactions, checkouts, reports...) ";
            //
            // gbSchedulerService
            //
            gbSchedulerService.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            gbSchedulerService.Dock = System.Windows.Forms.DockStyle.Top;
            gbSchedulerService.LineVisible = true;
            gbSchedulerService.Location = new System.Drawing.Point(0, 10);
            gbSchedulerService.Name = "gbSchedulerService";
            gbSchedulerService.Size = new System.Drawing.Size(595, 22);
            gbSchedulerService.TabIndex = 127;
            gbSchedulerService.Text = "Scheduler Service";
            //
            // butTestConnection1
            //
            butTestConnection1.Location = new System.Drawing.Point(413, 58);
            butTestConnection1.Name = "butTestConnection1";
            butTestConnection1.Size = new System.Drawing.Size(172, 20);
            butTestConnection1.TabIndex = 3;
            butTestConnection1.Text = "Test Connection";
            butTestConnection1.Click += new EventHandler(simpleButtonTestManagementTools_Click);
            //
            // butApplyLeastPermissions
            //
            butApplyLeastPermissions.Appearance.Options.UseTextOptions = true;
            butApplyLeastPermissions.Appearance.TextOptions.Trimming = DevExpress.Utils.Trimming.EllipsisCharacter;
            butApplyLeastPermissions.DropDownControl = mnuSchedulerLeastPermissions;
            butApplyLeastPermissions.Location = new System.Drawing.Point(413, 191);
            butApplyLeastPermissions.Name = "butApplyLeastPermissions";
            butApplyLeastPermissions.Size = new System.Drawing.Size(172, 20);
            butApplyLeastPermissions.TabIndex = 102;
            butApplyLeastPermissions.Text = "Apply Least Permissions";
            butApplyLeastPermissions.Click += new EventHandler(butApplySchedulerLeastPermissions_Click);
            //
            // mnuSchedulerLeastPermissions
            //
            mnuSchedulerLeastPermissions.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] { new DevExpress.XtraBars.LinkPersistInfo(butGenerateSchedulerScript) });
            mnuSchedulerLeastPermissions.Manager = barManager1;
            mnuSchedulerLeastPermissions.Name = "mnuSchedulerLeastPermissions";
            //
            // butGenerateSchedulerScript
            //
            butGenerateSchedulerScript.Caption = "barButtonItem1";
            butGenerateSchedulerScript.Id = 1;
            butGenerateSchedulerScript.Name = "butGenerateSchedulerScript";
            butGenerateSchedulerScript.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(butGenerateSchedulerScript_ItemClick);
            //
            // barManager1
            //
            barManager1.DockControls.Add(barDockControlTop);
            barManager1.DockControls.Add(barDockControlBottom);
            barManager1.DockControls.Add(barDockControlLeft);
            barManager1.DockControls.Add(barDockControlRight);
            barManager1.Form = this;
            barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] { butGenerateVaultScript, butGenerateSchedulerScript });
            barManager1.MaxItemId = 2;
            //
            // barDockControlTop
            //
            barDockControlTop.CausesValidation = false;
            barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            barDockControlTop.Location = new System.Drawing.Point(0, 0);
            barDockControlTop.Manager = barManager1;
            barDockControlTop.Size = new System.Drawing.Size(597, 0);
            //
            // barDockControlBottom
            //
            barDockControlBottom.CausesValidation = false;
            barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            barDockControlBottom.Location = new System.Drawing.Point(0, 475);
            barDockControlBottom.Manager = barManager1;
            barDockControlBottom.Size = new System.Drawing.Size(597, 0);
            //
            // barDockControlLeft
            //
            barDockControlLeft.CausesValidation = false;
            barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            barDockControlLeft.Location = new System.Drawing.Point(0, 0);
            barDockControlLeft.Manager = barManager1;
            barDockControlLeft.Size = new System.Drawing.Size(0, 475);
            //
            // barDockControlRight
            //
            barDockControlRight.CausesValidation = false;
            barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            barDockControlRight.Location = new System.Drawing.Point(597, 0);
            barDockControlRight.Manager = barManager1;
            barDockControlRight.Size = new System.Drawing.Size(0, 475);
            //
            // butGenerateVaultScript
            //
            butGenerateVaultScript.Caption = "Generate Script...";
            butGenerateVaultScript.Id = 0;
            butGenerateVaultScript.Name = "butGenerateVaultScript";
            butGenerateVaultScript.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(butGenerateVaultScript_ItemClick);
            //
            // butApplyLeastPermissions1
            //
            butApplyLeastPermissions1.Appearance.Options.UseTextOptions = true;
            butApplyLeastPermissions1.Appearance.TextOptions.Trimming = DevExpress.Utils.Trimming.EllipsisCharacter;
            butApplyLeastPermissions1.DropDownControl = mnuVaultLeastPermissions;
            butApplyLeastPermissions1.Location = new System.Drawing.Point(413, 298);
            butApplyLeastPermissions1.Name = "butApplyLeastPermissions1";
            butApplyLeastPermissions1.Size = new System.Drawing.Size(172, 20);
            butApplyLeastPermissions1.TabIndex = 103;
            butApplyLeastPermissions1.Text = "Apply Least Permissions";
            butApplyLeastPermissions1.Click += new EventHandler(butApplyVaultLeastPermissions_Click);
            //
            // mnuVaultLeastPermissions
            //
            mnuVaultLeastPermissions.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] { new DevExpress.XtraBars.LinkPersistInfo(butGenerateVaultScript) });
            mnuVaultLeastPermissions.Manager = barManager1;
            mnuVaultLeastPermissions.Name = "mnuVaultLeastPermissions";
            //
            // splashScreenManager
            //
            splashScreenManager.ClosingDelay = 500;
            //
            // sfdLeastPermissionsScript
            //
            sfdLeastPermissionsScript.FileName = "xtraSaveFileDialog1";
            sfdLeastPermissionsScript.Filter = "SQL | *.sql";
            //
            // FrmCredentialsAdvanced
            //
            AcceptButton = butOk;
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(597, 475);
            Controls.Add(tableLayoutPanel1);
            Controls.Add(barDockControlLeft);
            Controls.Add(barDockControlRight);
            Controls.Add(barDockControlBottom);
            Controls.Add(barDockControlTop);
            MinimumSize = new System.Drawing.Size(599, 507);
            Name = "FrmCredentialsAdvanced";
            Text = "FrmCredentialsAdvanced";
            Controls.SetChildIndex(barDockControlTop, 0);
            Controls.SetChildIndex(barDockControlBottom, 0);
            Controls.SetChildIndex(barDockControlRight, 0);
            Controls.SetChildIndex(barDockControlLeft, 0);
            Controls.SetChildIndex(panelControlFooter, 0);
            Controls.SetChildIndex(tableLayoutPanel1, 0);
            ((System.ComponentModel.ISupportInitialize)panelControlFooter).EndInit();
            ((System.ComponentModel.ISupportInitialize)txtPasswordWeb.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)txtUsernameWeb.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)txtUsernameScheduler.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)txtPasswordScheduler.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)txtUsernameTools.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)txtPasswordTools.Properties).EndInit();
            tableLayoutPanel1.ResumeLayout(false);
            tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)panelControl3).EndInit();
            panelControl3.ResumeLayout(false);
            panelControl3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)panelControl1).EndInit();
            panelControl1.ResumeLayout(false);
            panelControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)panelControl2).EndInit();
            panelControl2.ResumeLayout(false);
            panelControl2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)mnuSchedulerLeastPermissions).EndInit();
            ((System.ComponentModel.ISupportInitialize)barManager1).EndInit();
            ((System.ComponentModel.ISupportInitialize)mnuVaultLeastPermissions).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

#endregion
    }
}
