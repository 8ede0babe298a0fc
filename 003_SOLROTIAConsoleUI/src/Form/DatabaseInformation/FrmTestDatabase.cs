/*
 * Runs a database connection test as soon as the dialog is built and shows the outcome as a grid
 * of labels with success or error icons. The constructor creates a DatabaseAction, which gets the
 * splash screen manager and this form, and calls TestConnection. TestConnection fetches one
 * database info result and maps each flag to an icon, a tool tip and row visibility. Only the
 * server row is always visible; the rows for existing database, encrypted data and version appear
 * only when the database exists. The Cancel button is hidden, so OK is the only way to close.
 */
namespace SOLROTIA.Console.UI.Form.DatabaseInformation
{
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using DevExpress.XtraEditors;
    using DevExpress.XtraSplashScreen;
    using SOLROTIA.Console.Common.Business.Database;
    using SOLROTIA.Console.Common.Business.Helper;
    using SOLROTIA.Console.UI.Actions;
    using SOLROTIA.Console.UI.Business.Models;
    using SOLROTIA.Console.UI.Form.Base;
    using SOLROTIA.Console.UI.Form.Loader;
    using Daldevel.RemoteDesktopManager.Managers;
    using Daldevel.RemoteDesktopManager.Properties;

    /// <summary>
    /// FrmTestDatabase
    /// </summary>
    public class FrmTestDatabase : FrmBaseOkDialog
    {
        /// <summary>
        /// The database action
        /// </summary>
        private readonly DatabaseAction databaseAction;

        /// <summary>
        /// Owns the tool tip, which is created with this container, so Dispose releases it.
        /// </summary>
        private IContainer components;
        private TableLayoutPanel tlpMain;
        private LabelControl lblConnectionServer;
        private LabelControl lblDatabaseAlreadyExist;
        private LabelControl lblDatabaseContainsEncryptedData;
        private LabelControl lblDatabaseVersion;
        private PictureBox imgServerConnection;
        private PictureBox imgDatabaseAlreadyExist;
        private PictureBox imgDatabaseContainsEncryptedData;
        private LabelControl lblDatabaseVersionValue;
        /// <summary>
        /// Created in InitializeComponent with FrmLoader as its splash form, and passed to
        /// DatabaseAction in the constructor.
        /// </summary>
        private SplashScreenManager splashScreenManager;
        /// <summary>
        /// One tool tip serves all three picture boxes and holds a separate text for each.
        /// </summary>
        private ToolTip imgToolTip;

        /// <summary>
        /// Initializes a new instance of the <see cref="FrmTestDatabase"/> class.
        /// </summary>
        /// <param name="connectionStringParameters">The connection string parameters.</param>
        public FrmTestDatabase(ConnectionStringParameters connectionStringParameters)
        {
            // TestConnection runs on the next line and writes to controls built by
            // InitializeComponent, so those controls must already exist when this constructor body
            // runs.
            this.databaseAction = new DatabaseAction(null, this.splashScreenManager, this);
            this.TestConnection(connectionStringParameters);

            this.HeaderText = UIResources.lblTestConnection;
            // Puts the display text of the chosen engine into the connection label's format
            // resource, replacing the designer text.
            this.lblConnectionServer.Text = string.Format(UIResources.lblConnectionToServer, TranslationHelper.GetEnumText(connectionStringParameters.Engine));
            this.lblDatabaseAlreadyExist.Text = MsgResources.DatabaseAlreadyExists;

            // The dialog only reports results, so just the OK button is shown.
            this.butCancel.Visible = false;
        }

        /// <summary>
        /// Raises the <see cref="Base.FrmBaseDialog.InitializingComponent" /> event.
        /// </summary>
        protected override void OnInitializingComponent()
        {
            // The base setup runs before this form's own controls are created.
            base.OnInitializingComponent();

            this.InitializeComponent();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // The components container is disposed only on an explicit dispose, not from a
            // finalizer.
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Gets the result image of success or failed
        /// </summary>
        /// <param name="result">If set to <c>true</c> [result].</param>
        /// <returns>The image</returns>
        private Image GetResultImage(bool result)
        {
            // True gives the "Checked" icon in the success palette, and false gives the "Error"
            // icon in the error palette.
            if (result)
            {
                return ImageResources.GetSvgSmallImage("Checked", Daldevel.Images.ImagePaletteType.Success);
            }

            return ImageResources.GetSvgSmallImage("Error", Daldevel.Images.ImagePaletteType.Error);
        }

        /// <summary>
        /// Tests the connection.
        /// </summary>
        private void TestConnection(ConnectionStringParameters connectionStringParameters)
        {
            // The single info result drives every row below, so the dialog shows one test and
            // never refreshes it.
            var databaseInfo = this.databaseAction.GetDatabaseInfo(connectionStringParameters);

            // The server row is always shown, with an icon and a Success or Failed tip based on
            // whether the credentials are valid.
            this.imgServerConnection.Image = this.GetResultImage(databaseInfo.CredentialsAreValid);
            this.imgToolTip.SetToolTip(this.imgServerConnection, databaseInfo.CredentialsAreValid ? MsgResources.Success : MsgResources.Failed);

            // When the database does not exist, this row is hidden. Its image then always shows
            // the check icon when it is visible.
            this.imgDatabaseAlreadyExist.Visible = databaseInfo.DatabaseExists;
            this.lblDatabaseAlreadyExist.Visible = databaseInfo.DatabaseExists;
            this.imgDatabaseAlreadyExist.Image = this.GetResultImage(databaseInfo.DatabaseExists);
            this.imgToolTip.SetToolTip(this.imgDatabaseAlreadyExist, databaseInfo.DatabaseExists ? MsgResources.Yes : MsgResources.No);

            // Visibility follows DatabaseExists, while the icon and the Yes or No tip follow
            // ContainsEncryptedData, so an existing database without encrypted data shows the
            // error icon.
            this.imgDatabaseContainsEncryptedData.Visible = databaseInfo.DatabaseExists;
            this.lblDatabaseContainsEncryptedData.Visible = databaseInfo.DatabaseExists;
            this.imgDatabaseContainsEncryptedData.Image = this.GetResultImage(databaseInfo.ContainsEncryptedData);
            this.imgToolTip.SetToolTip(this.imgDatabaseContainsEncryptedData, databaseInfo.ContainsEncryptedData ? MsgResources.Yes : MsgResources.No);

            this.lblDatabaseVersion.Visible = databaseInfo.DatabaseExists;
            this.lblDatabaseVersionValue.Visible = databaseInfo.DatabaseExists;
            // The version is filled in only for a SOLROTIA database, so an existing database of another
            // kind shows the version row with a blank value.
            this.lblDatabaseVersionValue.Text = databaseInfo.IsSolrotiaDatabase ? databaseInfo.DatabaseVersion.ToString() : string.Empty;
        }

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.tlpMain = new TableLayoutPanel();
            this.lblConnectionServer = new LabelControl();
            this.imgServerConnection = new PictureBox();
            this.lblDatabaseAlreadyExist = new LabelControl();
            this.imgDatabaseAlreadyExist = new PictureBox();
            this.lblDatabaseContainsEncryptedData = new LabelControl();
            this.imgDatabaseContainsEncryptedData = new PictureBox();
            this.lblDatabaseVersion = new LabelControl();
            this.lblDatabaseVersionValue = new LabelControl();
            this.splashScreenManager = new SplashScreenManager(this, typeof(FrmLoader), true, true);
            this.imgToolTip = new ToolTip(this.components);
            ((ISupportInitialize)this.panelControlFooter).BeginInit();
            this.tlpMain.SuspendLayout();
            ((ISupportInitialize)this.imgServerConnection).BeginInit();
            ((ISupportInitialize)this.imgDatabaseAlreadyExist).BeginInit();
            ((ISupportInitialize)this.imgDatabaseContainsEncryptedData).BeginInit();
            this.SuspendLayout();

            // panelControlFooter
            this.panelControlFooter.Location = new Point(0, 197);
            this.panelControlFooter.Size = new Size(384, 33);

            // tlpMain
            this.tlpMain.ColumnCount = 2;
            this.tlpMain.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 64.84375F));
            this.tlpMain.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 35.15625F));
            this.tlpMain.Controls.Add(this.lblConnectionServer, 0, 0);
            this.tlpMain.Controls.Add(this.imgServerConnection, 1, 0);
            this.tlpMain.Controls.Add(this.lblDatabaseAlreadyExist, 0, 1);
            this.tlpMain.Controls.Add(this.imgDatabaseAlreadyExist, 1, 1);
            this.tlpMain.Controls.Add(this.lblDatabaseContainsEncryptedData, 0, 2);
            this.tlpMain.Controls.Add(this.imgDatabaseContainsEncryptedData, 1, 2);
            this.tlpMain.Controls.Add(this.lblDatabaseVersion, 0, 3);
            this.tlpMain.Controls.Add(this.lblDatabaseVersionValue, 1, 3);
            this.tlpMain.Cursor = Cursors.Default;
            this.tlpMain.Dock = DockStyle.Fill;
            this.tlpMain.Location = new Point(0, 53);
            this.tlpMain.Name = "tlpMain";
            this.tlpMain.RowCount = 5;
            this.tlpMain.RowStyles.Add(new RowStyle());
            this.tlpMain.RowStyles.Add(new RowStyle());
            this.tlpMain.RowStyles.Add(new RowStyle());
            this.tlpMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            this.tlpMain.RowStyles.Add(new RowStyle());
            this.tlpMain.Size = new Size(384, 177);
            this.tlpMain.TabIndex = 0;

            // lblConnectionServer
            this.lblConnectionServer.Appearance.Font = new Font("Tahoma", 8.25F, FontStyle.Bold);
            this.lblConnectionServer.Appearance.Options.UseFont = true;
            this.lblConnectionServer.Dock = DockStyle.Fill;
            this.lblConnectionServer.Location = new Point(3, 3);
            this.lblConnectionServer.Name = "lblConnectionServer";
            this.lblConnectionServer.Padding = new Padding(5, 0, 0, 0);
            this.lblConnectionServer.Size = new Size(243, 24);
            this.lblConnectionServer.TabIndex = 0;
            this.lblConnectionServer.Text = "Connection to SQL server";

            // imgServerConnection
            this.imgServerConnection.Location = new Point(252, 3);
            this.imgServerConnection.Name = "imgServerConnection";
            this.imgServerConnection.Size = new Size(26, 24);
            this.imgServerConnection.SizeMode = PictureBoxSizeMode.CenterImage;
            this.imgServerConnection.TabIndex = 1;
            this.imgServerConnection.TabStop = false;

            // lblDatabaseAlreadyExist
            this.lblDatabaseAlreadyExist.Appearance.Font = new Font("Tahoma", 8.25F, FontStyle.Bold);
            this.lblDatabaseAlreadyExist.Appearance.Options.UseFont = true;
            this.lblDatabaseAlreadyExist.Dock = DockStyle.Fill;
            this.lblDatabaseAlreadyExist.Location = new Point(3, 33);
            this.lblDatabaseAlreadyExist.Name = "lblDatabaseAlreadyExist";
            this.lblDatabaseAlreadyExist.Padding = new Padding(5, 0, 0, 0);
            this.lblDatabaseAlreadyExist.Size = new Size(243, 23);
            this.lblDatabaseAlreadyExist.TabIndex = 0;
            this.lblDatabaseAlreadyExist.Tag = "[value]";
            this.lblDatabaseAlreadyExist.Text = "Database already exist";

            // imgDatabaseAlreadyExist
            this.imgDatabaseAlreadyExist.Location = new Point(252, 33);
            this.imgDatabaseAlreadyExist.Name = "imgDatabaseAlreadyExist";
            this.imgDatabaseAlreadyExist.Size = new Size(26, 23);
            this.imgDatabaseAlreadyExist.SizeMode = PictureBoxSizeMode.CenterImage;
            this.imgDatabaseAlreadyExist.TabIndex = 2;
            this.imgDatabaseAlreadyExist.TabStop = false;

            // lblDatabaseContainsEncryptedData
            this.lblDatabaseContainsEncryptedData.Appearance.Font = new Font("Tahoma", 8.25F, FontStyle.Bold);
            this.lblDatabaseContainsEncryptedData.Appearance.Options.UseFont = true;
            this.lblDatabaseContainsEncryptedData.Dock = DockStyle.Fill;
            this.lblDatabaseContainsEncryptedData.Location = new Point(3, 62);
            this.lblDatabaseContainsEncryptedData.Name = "lblDatabaseContainsEncryptedData";
            this.lblDatabaseContainsEncryptedData.Padding = new Padding(5, 0, 0, 0);
            this.lblDatabaseContainsEncryptedData.Size = new Size(243, 24);
            this.lblDatabaseContainsEncryptedData.TabIndex = 0;
            this.lblDatabaseContainsEncryptedData.Text = "Database contains encrypted data";

            // imgDatabaseContainsEncryptedData
            this.imgDatabaseContainsEncryptedData.Location = new Point(252, 62);
            this.imgDatabaseContainsEncryptedData.Name = "imgDatabaseContainsEncryptedData";
            this.imgDatabaseContainsEncryptedData.Size = new Size(26, 24);
            this.imgDatabaseContainsEncryptedData.SizeMode = PictureBoxSizeMode.CenterImage;
            this.imgDatabaseContainsEncryptedData.TabIndex = 3;
            this.imgDatabaseContainsEncryptedData.TabStop = false;

            // lblDatabaseVersion
            this.lblDatabaseVersion.Appearance.Font = new Font("Tahoma", 8.25F, FontStyle.Bold);
            this.lblDatabaseVersion.Appearance.Options.UseFont = true;
            this.lblDatabaseVersion.Dock = DockStyle.Fill;
            this.lblDatabaseVersion.Location = new Point(3, 92);
            this.lblDatabaseVersion.Name = "lblDatabaseVersion";
            this.lblDatabaseVersion.Padding = new Padding(5, 0, 0, 0);
            this.lblDatabaseVersion.Size = new Size(243, 24);
            this.lblDatabaseVersion.TabIndex = 0;
            this.lblDatabaseVersion.Text = "Database version";

            // lblDatabaseVersionValue
            this.lblDatabaseVersionValue.Dock = DockStyle.Fill;
            this.lblDatabaseVersionValue.Location = new Point(252, 92);
            this.lblDatabaseVersionValue.Name = "lblDatabaseVersionValue";
            this.lblDatabaseVersionValue.Padding = new Padding(5, 0, 0, 0);
            this.lblDatabaseVersionValue.Size = new Size(129, 24);
            this.lblDatabaseVersionValue.TabIndex = 4;
            this.lblDatabaseVersionValue.Tag = "[Value]";

            // splashScreenManager
            this.splashScreenManager.ClosingDelay = 500;

            // FrmTestDatabase
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(384, 230);
            this.Controls.Add(this.tlpMain);
            this.MinimumSize = new Size(386, 262);
            this.Name = "FrmTestDatabase";
            this.Controls.SetChildIndex(this.tlpMain, 0);
            this.Controls.SetChildIndex(this.panelControlFooter, 0);
            ((ISupportInitialize)this.panelControlFooter).EndInit();
            this.tlpMain.ResumeLayout(false);
            this.tlpMain.PerformLayout();
            ((ISupportInitialize)this.imgServerConnection).EndInit();
            ((ISupportInitialize)this.imgDatabaseAlreadyExist).EndInit();
            ((ISupportInitialize)this.imgDatabaseContainsEncryptedData).EndInit();
            this.ResumeLayout(false);
        }
    }
}
