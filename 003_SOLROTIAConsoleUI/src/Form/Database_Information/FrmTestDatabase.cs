/*
 * Shows a read-only report on the database reached through the given connection parameters. The
 * constructor builds a DatabaseAction, asks it once for the database information, and maps each
 * yes/no result to a green check or red error icon with a tooltip. The version appears only for a
 * SOLROTIA database. TestConnection writes to the controls, so they must already exist when the
 * constructor body runs; OnInitializingComponent is where InitializeComponent is called. Only the
 * OK button stays visible.
 */
using DevExpress.XtraSplashScreen;
using SOLROTIA.Console.Common.Business.Database;
using SOLROTIA.Console.UI.Actions;
using SOLROTIA.Console.UI.Form.Base;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Properties;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace SOLROTIA.Console.UI.Form.Database_Information
{
    public class FrmTestDatabase : FrmBaseOkDialog
    {
        private readonly DatabaseAction databaseAction;

        private IContainer components;
        private TableLayoutPanel tlpMain;
        private DevExpress.XtraEditors.LabelControl lblConnectionSQLServer;
        private DevExpress.XtraEditors.LabelControl lblDatabaseAlreadyExist;
        private DevExpress.XtraEditors.LabelControl lblDatabaseContainsEncryptedData;
        private DevExpress.XtraEditors.LabelControl lblDatabaseVersion;
        private PictureBox imgServerConnection;
        private PictureBox imgDatabaseAlreadyExist;
        private PictureBox imgDatabaseContainsEncryptedData;
        private DevExpress.XtraEditors.LabelControl lblDatabaseVersionValue;
        private SplashScreenManager splashScreenManager;
        private ToolTip imgToolTip;

        public FrmTestDatabase(ConnectionStringParameters connectionStringParameters)
        {
            // The splash manager passed here is the field that InitializeComponent fills, so
            // DatabaseAction gets whatever the field holds at this moment.
            this.databaseAction = new DatabaseAction(null, this.splashScreenManager, this);
            this.TestConnection(connectionStringParameters);

            this.HeaderText = UIResources.butTestServer;
            // Set after the test, this replaces the designer's fixed caption with the resource
            // text.
            this.lblDatabaseAlreadyExist.Text = MsgResources.DatabaseAlreadyExists;
            this.butCancel.Visible = false;
        }

        protected override void OnInitializingComponent()
        {
            base.OnInitializingComponent();

            this.InitializeComponent();
        }

        /// <summary>
        /// Queries the database once and fills every row from that single result, so all indicators
        /// describe the same check.
        /// </summary>
        private void TestConnection(ConnectionStringParameters connectionStringParameters)
        {
            var solrotiaDatabaseInformation = this.databaseAction.GetDatabaseInfo(connectionStringParameters);

            this.imgServerConnection.Image = this.GetResultImage(solrotiaDatabaseInformation.CredentialsAreValid);
            // Only the connection row uses Success/Failed tooltips; the other rows use Yes/No.
            this.imgToolTip.SetToolTip(this.imgServerConnection, solrotiaDatabaseInformation.CredentialsAreValid ? MsgResources.Success : MsgResources.Failed);

            this.imgDatabaseAlreadyExist.Image = this.GetResultImage(solrotiaDatabaseInformation.DatabaseExists);
            this.imgToolTip.SetToolTip(this.imgDatabaseAlreadyExist, solrotiaDatabaseInformation.DatabaseExists ? MsgResources.Yes : MsgResources.No);

            this.imgDatabaseContainsEncryptedData.Image = this.GetResultImage(solrotiaDatabaseInformation.ContainsEncryptedData);
            this.imgToolTip.SetToolTip(this.imgDatabaseContainsEncryptedData, solrotiaDatabaseInformation.ContainsEncryptedData ? MsgResources.Yes : MsgResources.No);

            // A database that is not a SOLROTIA database shows an empty value instead of a version
            // number.
            this.lblDatabaseVersionValue.Text = solrotiaDatabaseInformation.IsSolrotiaDatabase ? solrotiaDatabaseInformation.DatabaseVersion.ToString() : string.Empty;
        }

        /// <summary>
        /// True always gives a green check and false a red error icon, whatever the question, so a
        /// database that contains encrypted data also shows green.
        /// </summary>
        private Image GetResultImage(bool result)
        {
            return result
                ? ImageResources.GetSvgSmallImage(SvgNames.Checked, ImagePaletteType.Professional_Green)
                : ImageResources.GetSvgSmallImage(SvgNames.Error, ImagePaletteType.Professional_Red);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                // Disposing the container also disposes the tooltip, which was created inside it.
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out a two-column table with labels on the left and results on the right. The fourth
        /// row is fixed at 30 pixels, and the fifth row holds no control.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmTestDatabase));
            this.tlpMain = new System.Windows.Forms.TableLayoutPanel();
            this.lblConnectionSQLServer = new DevExpress.XtraEditors.LabelControl();
            this.imgServerConnection = new System.Windows.Forms.PictureBox();
            this.lblDatabaseAlreadyExist = new DevExpress.XtraEditors.LabelControl();
            this.imgDatabaseAlreadyExist = new System.Windows.Forms.PictureBox();
            this.lblDatabaseContainsEncryptedData = new DevExpress.XtraEditors.LabelControl();
            this.imgDatabaseContainsEncryptedData = new System.Windows.Forms.PictureBox();
            this.lblDatabaseVersion = new DevExpress.XtraEditors.LabelControl();
            this.lblDatabaseVersionValue = new DevExpress.XtraEditors.LabelControl();
            this.splashScreenManager = new DevExpress.XtraSplashScreen.SplashScreenManager(this, typeof(Loader.FrmLoader), true, true);
            this.imgToolTip = new System.Windows.Forms.ToolTip(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.panelControlFooter)).BeginInit();
            this.tlpMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imgServerConnection)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgDatabaseAlreadyExist)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgDatabaseContainsEncryptedData)).BeginInit();
            this.SuspendLayout();
            // 
            // panelControlFooter
            // 
            this.panelControlFooter.Location = new System.Drawing.Point(0, 197);
            this.panelControlFooter.Size = new System.Drawing.Size(384, 33);
            // 
            // tlpMain
            // 
            this.tlpMain.ColumnCount = 2;
            this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 64.84375F));
            this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 35.15625F));
            this.tlpMain.Controls.Add(this.lblConnectionSQLServer, 0, 0);
            this.tlpMain.Controls.Add(this.imgServerConnection, 1, 0);
            this.tlpMain.Controls.Add(this.lblDatabaseAlreadyExist, 0, 1);
            this.tlpMain.Controls.Add(this.imgDatabaseAlreadyExist, 1, 1);
            this.tlpMain.Controls.Add(this.lblDatabaseContainsEncryptedData, 0, 2);
            this.tlpMain.Controls.Add(this.imgDatabaseContainsEncryptedData, 1, 2);
            this.tlpMain.Controls.Add(this.lblDatabaseVersion, 0, 3);
            this.tlpMain.Controls.Add(this.lblDatabaseVersionValue, 1, 3);
            this.tlpMain.Cursor = System.Windows.Forms.Cursors.Default;
            this.tlpMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpMain.Location = new System.Drawing.Point(0, 53);
            this.tlpMain.Name = "tlpMain";
            this.tlpMain.RowCount = 5;
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpMain.Size = new System.Drawing.Size(384, 177);
            this.tlpMain.TabIndex = 0;
            // 
            // lblConnectionSQLServer
            // 
            this.lblConnectionSQLServer.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.lblConnectionSQLServer.Appearance.Options.UseFont = true;
            this.lblConnectionSQLServer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblConnectionSQLServer.Location = new System.Drawing.Point(3, 3);
            this.lblConnectionSQLServer.Name = "lblConnectionSQLServer";
            this.lblConnectionSQLServer.Padding = new System.Windows.Forms.Padding(5, 0, 0, 0);
            this.lblConnectionSQLServer.Size = new System.Drawing.Size(243, 24);
            this.lblConnectionSQLServer.TabIndex = 0;
            this.lblConnectionSQLServer.Text = "Connection to SQL server";
            // 
            // imgServerConnection
            // 
            this.imgServerConnection.Location = new System.Drawing.Point(252, 3);
            this.imgServerConnection.Name = "imgServerConnection";
            this.imgServerConnection.Size = new System.Drawing.Size(26, 24);
            this.imgServerConnection.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.imgServerConnection.TabIndex = 1;
            this.imgServerConnection.TabStop = false;
            // 
            // lblDatabaseAlreadyExist
            // 
            this.lblDatabaseAlreadyExist.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.lblDatabaseAlreadyExist.Appearance.Options.UseFont = true;
            this.lblDatabaseAlreadyExist.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblDatabaseAlreadyExist.Location = new System.Drawing.Point(3, 33);
            this.lblDatabaseAlreadyExist.Name = "lblDatabaseAlreadyExist";
            this.lblDatabaseAlreadyExist.Padding = new System.Windows.Forms.Padding(5, 0, 0, 0);
            this.lblDatabaseAlreadyExist.Size = new System.Drawing.Size(243, 23);
            this.lblDatabaseAlreadyExist.TabIndex = 0;
            this.lblDatabaseAlreadyExist.Tag = "[value]";
            this.lblDatabaseAlreadyExist.Text = "Database already exist";
            // 
            // imgDatabaseAlreadyExist
            // 
            this.imgDatabaseAlreadyExist.Location = new System.Drawing.Point(252, 33);
            this.imgDatabaseAlreadyExist.Name = "imgDatabaseAlreadyExist";
            this.imgDatabaseAlreadyExist.Size = new System.Drawing.Size(26, 23);
            this.imgDatabaseAlreadyExist.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.imgDatabaseAlreadyExist.TabIndex = 2;
            this.imgDatabaseAlreadyExist.TabStop = false;
            // 
            // lblDatabaseContainsEncryptedData
            // 
            this.lblDatabaseContainsEncryptedData.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.lblDatabaseContainsEncryptedData.Appearance.Options.UseFont = true;
            this.lblDatabaseContainsEncryptedData.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblDatabaseContainsEncryptedData.Location = new System.Drawing.Point(3, 62);
            this.lblDatabaseContainsEncryptedData.Name = "lblDatabaseContainsEncryptedData";
            this.lblDatabaseContainsEncryptedData.Padding = new System.Windows.Forms.Padding(5, 0, 0, 0);
            this.lblDatabaseContainsEncryptedData.Size = new System.Drawing.Size(243, 24);
            this.lblDatabaseContainsEncryptedData.TabIndex = 0;
            this.lblDatabaseContainsEncryptedData.Text = "Database contains encrypted data";
            // 
            // imgDatabaseContainsEncryptedData
            // 
            this.imgDatabaseContainsEncryptedData.Location = new System.Drawing.Point(252, 62);
            this.imgDatabaseContainsEncryptedData.Name = "imgDatabaseContainsEncryptedData";
            this.imgDatabaseContainsEncryptedData.Size = new System.Drawing.Size(26, 24);
            this.imgDatabaseContainsEncryptedData.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.imgDatabaseContainsEncryptedData.TabIndex = 3;
            this.imgDatabaseContainsEncryptedData.TabStop = false;
            // 
            // lblDatabaseVersion
            // 
            this.lblDatabaseVersion.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.lblDatabaseVersion.Appearance.Options.UseFont = true;
            this.lblDatabaseVersion.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblDatabaseVersion.Location = new System.Drawing.Point(3, 92);
            this.lblDatabaseVersion.Name = "lblDatabaseVersion";
            this.lblDatabaseVersion.Padding = new System.Windows.Forms.Padding(5, 0, 0, 0);
            this.lblDatabaseVersion.Size = new System.Drawing.Size(243, 24);
            this.lblDatabaseVersion.TabIndex = 0;
            this.lblDatabaseVersion.Text = "Database version";
            // 
            // lblDatabaseVersionValue
            // 
            this.lblDatabaseVersionValue.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblDatabaseVersionValue.Location = new System.Drawing.Point(252, 92);
            this.lblDatabaseVersionValue.Name = "lblDatabaseVersionValue";
            this.lblDatabaseVersionValue.Padding = new System.Windows.Forms.Padding(5, 0, 0, 0);
            this.lblDatabaseVersionValue.Size = new System.Drawing.Size(129, 24);
            this.lblDatabaseVersionValue.TabIndex = 4;
            this.lblDatabaseVersionValue.Tag = "[Value]";
            // 
            // splashScreenManager
            // 
            this.splashScreenManager.ClosingDelay = 500;
            // 
            // FrmTestDatabase
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(384, 230);
            this.Controls.Add(this.tlpMain);
            this.IconOptions.Icon = ((System.Drawing.Icon)(resources.GetObject("FrmTestDatabase.IconOptions.Icon")));
            this.IconOptions.Image = ((System.Drawing.Image)(resources.GetObject("FrmTestDatabase.IconOptions.Image")));
            this.MinimumSize = new System.Drawing.Size(386, 262);
            this.Name = "FrmTestDatabase";
            this.Controls.SetChildIndex(this.tlpMain, 0);
            this.Controls.SetChildIndex(this.panelControlFooter, 0);
            ((System.ComponentModel.ISupportInitialize)(this.panelControlFooter)).EndInit();
            this.tlpMain.ResumeLayout(false);
            this.tlpMain.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imgServerConnection)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgDatabaseAlreadyExist)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgDatabaseContainsEncryptedData)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
