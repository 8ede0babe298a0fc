/*
 * Shows a modal dialog that edits one set of database connection settings. The constructor loads
 * an AdvancedSettings into the editors and, for PostgreSQL, swaps the SQL Server-only rows for an
 * SSL mode combo. When OK is clicked, SetAdvancedSettings builds a new AdvancedSettings from the
 * editors and stores it in the public field. Custom SQL properties are not shown on this form;
 * they are kept in a field and edited through a nested More Settings dialog.
 */
using DevExpress.XtraEditors;
using Daldevel.RemoteDesktopManager.Properties;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using SOLROTIA.Console.Common.Business;
using SOLROTIA.Console.UI.Business.Models;
using SOLROTIA.Console.UI.Form.Base;
using SOLROTIA.Console.UI.Helper;


namespace SOLROTIA.Console.UI.Form.DatabaseInformation
{
    public class FrmAdvancedSettings : FrmBaseOkDialog
    {
        /// <summary>
        /// Stays null until OK is clicked, so callers should read it only after the dialog returns
        /// OK.
        /// </summary>
        public AdvancedSettings AdvancedSettings;
        private readonly bool isPostgreSql;
        private ComboBoxEdit cbSslMode;
        /// <summary>
        /// Starts as the list from the incoming settings and is replaced only when the nested
        /// dialog returns OK; the list reference itself goes into the result.
        /// </summary>
        private List<string> customSqlProperties;
        private LabelControl lblSslMode;
        private System.ComponentModel.IContainer components;
        private TableLayoutPanel tableLayoutPanel1;
        private CheckEdit checkEditTrustServerCertificate;
        private TextEdit textEditFailoverPartner;
        private LabelControl lblFailover;
        private LabelControl lblConnectionMinPoolSize;
        private LabelControl lblConnectionMaxPoolSize;
        private LabelControl lblConnectionRetryCount;
        private LabelControl lblConnectionRetryInterval;
        private LabelControl lblConnectionTimeout;
        private SpinEdit spinEditMinPoolSize;
        private SpinEdit spinEditMaxPoolSize;
        private SpinEdit spinEditRetryCount;
        private SpinEdit spinEditRetryInterval;
        private SpinEdit spinEditTimeout;
        private LabelControl lblTrustServerCertificate;
        private CheckEdit checkEditEncryptedConnection;
        private LabelControl lblSqlServerEncryptConnection;
        private SimpleButton butMoreSettings;

        /// <summary>
        /// The constructor uses controls directly, so the base constructor must already have run
        /// OnInitializingComponent. Values are loaded before the PostgreSQL layout is applied.
        /// </summary>
        public FrmAdvancedSettings(AdvancedSettings settings, bool isPostgreSql = false)
        {
            this.isPostgreSql = isPostgreSql;
            
            HeaderText = UIResources.lblAdvancedSettings;
            butMoreSettings.Text = UIResources.lblMoreSettings;

            AssignInitialValues(settings);
            if (isPostgreSql)
            {
                ConfigureForPostgreSql();
            }

            OkClick += SetAdvancedSettings;
        }

        /// <summary>
        /// The SSL mode controls are built after InitializeComponent because they are added to
        /// tableLayoutPanel1, which must exist first.
        /// </summary>
        protected override void OnInitializingComponent()
        {
            base.OnInitializingComponent();
            InitializeComponent();
            InitializeSslModeControls();
        }

        private void AssignInitialValues(AdvancedSettings settings)
        {
            checkEditEncryptedConnection.Checked = settings.UseEncryptedConnection;
            checkEditTrustServerCertificate.Checked = settings.TrustServerCertificate;
            // Fills the combo with the enum's values and selects the stored PostgreSQL SSL mode.
            ComboHelper.FillEnumCombo(cbSslMode, settings.PostgreSqlSslMode, null);
            textEditFailoverPartner.Text = settings.FailoverPartner;
            spinEditMinPoolSize.Value = settings.MinPoolSize;
            spinEditMaxPoolSize.Value = settings.MaxPoolSize;
            spinEditRetryCount.Value = settings.RetryCount;
            spinEditRetryInterval.Value = settings.RetryInterval;
            spinEditTimeout.Value = settings.Timeout;

            customSqlProperties = settings.CustomSqlProperties;
        }

        private void butMoreSettings_Click(object sender, EventArgs e)
        {
            // Cancelling the nested dialog leaves customSqlProperties unchanged, and the using
            // block disposes that dialog either way.
            using (var frmMoreSettings = new MoreSettings.FrmMoreSettings(isPostgreSql))
            {
                frmMoreSettings.Data = customSqlProperties;
                if (frmMoreSettings.ShowDialog(this) == DialogResult.OK)
                    customSqlProperties = frmMoreSettings.Data;
            }
        }

        /// <summary>
        /// Hiding controls alone would leave blank rows in the layout, so rows 1, 2, 5 and 6 are
        /// also collapsed to zero height. Row 0 stays, because the SSL mode controls take over its
        /// space.
        /// </summary>
        private void ConfigureForPostgreSql()
        {
            lblSqlServerEncryptConnection.Visible = false;
            checkEditEncryptedConnection.Visible = false;
            lblSslMode.Visible = true;
            cbSslMode.Visible = true;
            lblTrustServerCertificate.Visible = false;
            checkEditTrustServerCertificate.Visible = false;
            lblFailover.Visible = false;
            textEditFailoverPartner.Visible = false;
            lblConnectionRetryCount.Visible = false;
            spinEditRetryCount.Visible = false;
            lblConnectionRetryInterval.Visible = false;
            spinEditRetryInterval.Visible = false;

            var hideRowIndices = new[] { 1, 2, 5, 6 };
            foreach (var rowIndex in hideRowIndices)
            {
                tableLayoutPanel1.RowStyles[rowIndex].SizeType = SizeType.Absolute;
                tableLayoutPanel1.RowStyles[rowIndex].Height = 0;
            }
        }

        private void InitializeSslModeControls()
        {
            // Starts hidden; only ConfigureForPostgreSql makes it visible.
            lblSslMode = new LabelControl
            {
                Text = UIResources.lblSslMode,
                Visible = false
            };

            cbSslMode = new ComboBoxEdit
            {
                Width = 204,
                TabIndex = 1,
                Visible = false
            };
            // Disabling the text editor limits input to picking one of the enum values.
            cbSslMode.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;

            // Shares row 0 with the SQL Server encryption controls. Which ones the user sees
            // depends on visibility alone.
            tableLayoutPanel1.Controls.Add(lblSslMode, 0, 0);
            tableLayoutPanel1.Controls.Add(cbSslMode, 1, 0);
        }

        private void SetAdvancedSettings(object o, EventArgs e)
        {
            // Hidden editors are still read, so for PostgreSQL the SQL Server-only values come
            // back exactly as they were loaded. The spin editors use a D0 mask with IsFloatValue
            // off, so their decimal values cast to int without losing a fraction.
            AdvancedSettings = new AdvancedSettings
            {
                UseEncryptedConnection = checkEditEncryptedConnection.Checked,
                TrustServerCertificate = checkEditTrustServerCertificate.Checked,
                PostgreSqlSslMode = ComboHelper.GetValue<DatabaseSslMode>(cbSslMode),
                FailoverPartner = textEditFailoverPartner.Text,
                MinPoolSize = (int)spinEditMinPoolSize.Value,
                MaxPoolSize = (int)spinEditMaxPoolSize.Value,
                RetryCount = (int)spinEditRetryCount.Value,
                RetryInterval = (int)spinEditRetryInterval.Value,
                Timeout = (int)spinEditTimeout.Value,
                CustomSqlProperties = customSqlProperties
            };

            Close();
            // Unsubscribing after Close means a second OK event cannot rebuild AdvancedSettings.
            OkClick -= SetAdvancedSettings;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out nine rows: eight 25-pixel rows of label and editor pairs, then a 20-pixel row
        /// for the More Settings button. Row indices here must match those collapsed in
        /// ConfigureForPostgreSql.
        /// </summary>
        private void InitializeComponent()
        {
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.checkEditEncryptedConnection = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditTrustServerCertificate = new DevExpress.XtraEditors.CheckEdit();
            this.lblConnectionMinPoolSize = new DevExpress.XtraEditors.LabelControl();
            this.lblConnectionMaxPoolSize = new DevExpress.XtraEditors.LabelControl();
            this.lblConnectionRetryCount = new DevExpress.XtraEditors.LabelControl();
            this.lblConnectionRetryInterval = new DevExpress.XtraEditors.LabelControl();
            this.lblConnectionTimeout = new DevExpress.XtraEditors.LabelControl();
            this.spinEditMinPoolSize = new DevExpress.XtraEditors.SpinEdit();
            this.spinEditMaxPoolSize = new DevExpress.XtraEditors.SpinEdit();
            this.spinEditRetryCount = new DevExpress.XtraEditors.SpinEdit();
            this.spinEditRetryInterval = new DevExpress.XtraEditors.SpinEdit();
            this.spinEditTimeout = new DevExpress.XtraEditors.SpinEdit();
            this.lblTrustServerCertificate = new DevExpress.XtraEditors.LabelControl();
            this.lblSqlServerEncryptConnection = new DevExpress.XtraEditors.LabelControl();
            this.lblFailover = new DevExpress.XtraEditors.LabelControl();
            this.textEditFailoverPartner = new DevExpress.XtraEditors.TextEdit();
            this.butMoreSettings = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.panelControlFooter)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditEncryptedConnection.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditTrustServerCertificate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEditMinPoolSize.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEditMaxPoolSize.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEditRetryCount.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEditRetryInterval.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEditTimeout.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditFailoverPartner.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // panelControlFooter
            // 
            this.panelControlFooter.Location = new System.Drawing.Point(0, 352);
            this.panelControlFooter.Size = new System.Drawing.Size(538, 33);
            // 
            // butOptions
            // 
            this.butOptions.Size = new System.Drawing.Size(24, 27);
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 270F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.checkEditEncryptedConnection, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.checkEditTrustServerCertificate, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.lblConnectionMinPoolSize, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.lblConnectionMaxPoolSize, 0, 4);
            this.tableLayoutPanel1.Controls.Add(this.lblConnectionRetryCount, 0, 5);
            this.tableLayoutPanel1.Controls.Add(this.lblConnectionRetryInterval, 0, 6);
            this.tableLayoutPanel1.Controls.Add(this.lblConnectionTimeout, 0, 7);
            this.tableLayoutPanel1.Controls.Add(this.spinEditMinPoolSize, 1, 3);
            this.tableLayoutPanel1.Controls.Add(this.spinEditMaxPoolSize, 1, 4);
            this.tableLayoutPanel1.Controls.Add(this.spinEditRetryCount, 1, 5);
            this.tableLayoutPanel1.Controls.Add(this.spinEditRetryInterval, 1, 6);
            this.tableLayoutPanel1.Controls.Add(this.spinEditTimeout, 1, 7);
            this.tableLayoutPanel1.Controls.Add(this.lblTrustServerCertificate, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.lblSqlServerEncryptConnection, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.lblFailover, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.textEditFailoverPartner, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.butMoreSettings, 0, 8);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 53);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.Padding = new System.Windows.Forms.Padding(15, 15, 0, 0);
            this.tableLayoutPanel1.RowCount = 9;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(538, 299);
            this.tableLayoutPanel1.TabIndex = 2;
            // 
            // checkEditEncryptedConnection
            // 
            this.checkEditEncryptedConnection.Location = new System.Drawing.Point(288, 18);
            this.checkEditEncryptedConnection.Name = "checkEditEncryptedConnection";
            this.checkEditEncryptedConnection.Properties.Caption = "";
            this.checkEditEncryptedConnection.Size = new System.Drawing.Size(247, 20);
            this.checkEditEncryptedConnection.TabIndex = 0;
            this.checkEditEncryptedConnection.Tag = "[Value]";
            // 
            // checkEditTrustServerCertificate
            // 
            this.checkEditTrustServerCertificate.Location = new System.Drawing.Point(288, 43);
            this.checkEditTrustServerCertificate.Name = "checkEditTrustServerCertificate";
            this.checkEditTrustServerCertificate.Properties.Caption = "";
            this.checkEditTrustServerCertificate.Size = new System.Drawing.Size(247, 20);
            this.checkEditTrustServerCertificate.TabIndex = 1;
            this.checkEditTrustServerCertificate.Tag = "[Value]";
            // 
            // lblConnectionMinPoolSize
            // 
            this.lblConnectionMinPoolSize.Location = new System.Drawing.Point(18, 93);
            this.lblConnectionMinPoolSize.Name = "lblConnectionMinPoolSize";
            this.lblConnectionMinPoolSize.Size = new System.Drawing.Size(141, 13);
            this.lblConnectionMinPoolSize.TabIndex = 4;
            this.lblConnectionMinPoolSize.Text = "Connection minimum pool size";
            // 
            // lblConnectionMaxPoolSize
            // 
            this.lblConnectionMaxPoolSize.Location = new System.Drawing.Point(18, 118);
            this.lblConnectionMaxPoolSize.Name = "lblConnectionMaxPoolSize";
            this.lblConnectionMaxPoolSize.Size = new System.Drawing.Size(145, 13);
            this.lblConnectionMaxPoolSize.TabIndex = 5;
            this.lblConnectionMaxPoolSize.Text = "Connection maximum pool size";
            // 
            // lblConnectionRetryCount
            // 
            this.lblConnectionRetryCount.Location = new System.Drawing.Point(18, 143);
            this.lblConnectionRetryCount.Name = "lblConnectionRetryCount";
            this.lblConnectionRetryCount.Size = new System.Drawing.Size(111, 13);
            this.lblConnectionRetryCount.TabIndex = 6;
            this.lblConnectionRetryCount.Text = "Connection retry count";
            // 
            // lblConnectionRetryInterval
            // 
            this.lblConnectionRetryInterval.Location = new System.Drawing.Point(18, 168);
            this.lblConnectionRetryInterval.Name = "lblConnectionRetryInterval";
            this.lblConnectionRetryInterval.Size = new System.Drawing.Size(120, 13);
            this.lblConnectionRetryInterval.TabIndex = 7;
            this.lblConnectionRetryInterval.Text = "Connection retry interval";
            // 
            // lblConnectionTimeout
            // 
            this.lblConnectionTimeout.Location = new System.Drawing.Point(18, 193);
            this.lblConnectionTimeout.Name = "lblConnectionTimeout";
            this.lblConnectionTimeout.Size = new System.Drawing.Size(93, 13);
            this.lblConnectionTimeout.TabIndex = 8;
            this.lblConnectionTimeout.Text = "Connection timeout";
            // 
            // spinEditMinPoolSize
            // 
            this.spinEditMinPoolSize.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.spinEditMinPoolSize.Location = new System.Drawing.Point(288, 93);
            this.spinEditMinPoolSize.Name = "spinEditMinPoolSize";
            this.spinEditMinPoolSize.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.spinEditMinPoolSize.Properties.IsFloatValue = false;
            this.spinEditMinPoolSize.Properties.MaskSettings.Set("mask", "D0");
            this.spinEditMinPoolSize.Size = new System.Drawing.Size(46, 20);
            this.spinEditMinPoolSize.TabIndex = 9;
            // 
            // spinEditMaxPoolSize
            // 
            this.spinEditMaxPoolSize.EditValue = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.spinEditMaxPoolSize.Location = new System.Drawing.Point(288, 118);
            this.spinEditMaxPoolSize.Name = "spinEditMaxPoolSize";
            this.spinEditMaxPoolSize.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.spinEditMaxPoolSize.Properties.IsFloatValue = false;
            this.spinEditMaxPoolSize.Properties.MaskSettings.Set("mask", "D0");
            this.spinEditMaxPoolSize.Size = new System.Drawing.Size(46, 20);
            this.spinEditMaxPoolSize.TabIndex = 10;
            // 
            // spinEditRetryCount
            // 
            this.spinEditRetryCount.EditValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.spinEditRetryCount.Location = new System.Drawing.Point(288, 143);
            this.spinEditRetryCount.Name = "spinEditRetryCount";
            this.spinEditRetryCount.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.spinEditRetryCount.Properties.IsFloatValue = false;
            this.spinEditRetryCount.Properties.MaskSettings.Set("mask", "D0");
            this.spinEditRetryCount.Size = new System.Drawing.Size(46, 20);
            this.spinEditRetryCount.TabIndex = 11;
            // 
            // spinEditRetryInterval
            // 
            this.spinEditRetryInterval.EditValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.spinEditRetryInterval.Location = new System.Drawing.Point(288, 168);
            this.spinEditRetryInterval.Name = "spinEditRetryInterval";
            this.spinEditRetryInterval.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.spinEditRetryInterval.Properties.IsFloatValue = false;
            this.spinEditRetryInterval.Properties.MaskSettings.Set("mask", "D0");
            this.spinEditRetryInterval.Size = new System.Drawing.Size(46, 20);
            this.spinEditRetryInterval.TabIndex = 12;
            // 
            // spinEditTimeout
            // 
            this.spinEditTimeout.EditValue = new decimal(new int[] {
            15,
            0,
            0,
            0});
            this.spinEditTimeout.Location = new System.Drawing.Point(288, 193);
            this.spinEditTimeout.Name = "spinEditTimeout";
            this.spinEditTimeout.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.spinEditTimeout.Properties.IsFloatValue = false;
            this.spinEditTimeout.Properties.MaskSettings.Set("mask", "D0");
            this.spinEditTimeout.Size = new System.Drawing.Size(46, 20);
            this.spinEditTimeout.TabIndex = 13;
            // 
            // lblTrustServerCertificate
            // 
            this.lblTrustServerCertificate.Location = new System.Drawing.Point(18, 43);
            this.lblTrustServerCertificate.Name = "lblTrustServerCertificate";
            this.lblTrustServerCertificate.Size = new System.Drawing.Size(110, 13);
            this.lblTrustServerCertificate.TabIndex = 14;
            this.lblTrustServerCertificate.Text = "Trust server certificate";
            // 
            // lblSqlServerEncryptConnection
            // 
            this.lblSqlServerEncryptConnection.Location = new System.Drawing.Point(18, 18);
            this.lblSqlServerEncryptConnection.Name = "lblSqlServerEncryptConnection";
            this.lblSqlServerEncryptConnection.Size = new System.Drawing.Size(182, 13);
            this.lblSqlServerEncryptConnection.TabIndex = 15;
            this.lblSqlServerEncryptConnection.Text = "Use SQL Server encrypted connection";
            // 
            // lblFailover
            // 
            this.lblFailover.Location = new System.Drawing.Point(18, 68);
            this.lblFailover.Name = "lblFailover";
            this.lblFailover.Size = new System.Drawing.Size(77, 13);
            this.lblFailover.TabIndex = 2;
            this.lblFailover.Text = "Failover partner";
            // 
            // textEditFailoverPartner
            // 
            this.textEditFailoverPartner.Location = new System.Drawing.Point(288, 68);
            this.textEditFailoverPartner.Name = "textEditFailoverPartner";
            this.textEditFailoverPartner.Size = new System.Drawing.Size(204, 20);
            this.textEditFailoverPartner.TabIndex = 3;
            // 
            // butMoreSettings
            // 
            this.butMoreSettings.Location = new System.Drawing.Point(18, 218);
            this.butMoreSettings.Name = "butMoreSettings";
            this.butMoreSettings.Size = new System.Drawing.Size(145, 23);
            this.butMoreSettings.TabIndex = 16;
            this.butMoreSettings.Text = "More Settings";
            this.butMoreSettings.Click += new System.EventHandler(this.butMoreSettings_Click);
            // 
            // FrmAdvancedSettings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(538, 385);
            this.Controls.Add(this.tableLayoutPanel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MinimumSize = new System.Drawing.Size(540, 417);
            this.Name = "FrmAdvancedSettings";
            this.Controls.SetChildIndex(this.panelControlFooter, 0);
            this.Controls.SetChildIndex(this.tableLayoutPanel1, 0);
            ((System.ComponentModel.ISupportInitialize)(this.panelControlFooter)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditEncryptedConnection.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditTrustServerCertificate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEditMinPoolSize.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEditMaxPoolSize.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEditRetryCount.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEditRetryInterval.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEditTimeout.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditFailoverPartner.Properties)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
