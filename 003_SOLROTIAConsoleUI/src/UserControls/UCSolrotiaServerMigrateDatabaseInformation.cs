/*
 * Collects SQL Server connection details (host, database, authentication type, credentials),
 * advanced connection options and the encrypt-at-rest choice on a wizard page, and checks them
 * against the live database before the wizard may advance. SetParameters loads the install
 * arguments into the editors and AdvancedSettings, and edits are reported through OnDataChanged.
 * UpdateParameters and UpdateParametersOnFormConfirmationByUser write values back.
 * GetConnectionStringParameters merges the editor values with AdvancedSettings, and the database
 * buttons, the test dialog and the validations all use it. CanMoveNext chains checks that each
 * query the server, so moving forward needs a reachable database.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Security.Authentication;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Properties;
using SOLROTIA.Console.Common.Business;
using SOLROTIA.Console.Common.Business.Argument;
using SOLROTIA.Console.Common.Business.Database;
using SOLROTIA.Console.Common.Business.Helper;
using SOLROTIA.Console.Common.Business.Instance.Enums;
using SOLROTIA.Console.Common.Extensions;
using SOLROTIA.Console.UI.Actions;
using SOLROTIA.Console.UI.Business.Models;
using SOLROTIA.Console.UI.Controls;
using SOLROTIA.Console.UI.Form.DatabaseInformation;
using SOLROTIA.Console.UI.Helper;

namespace SOLROTIA.Console.UI.UserControls
{
	public partial class UCSolrotiaServerMigrateDatabaseInformation : UCBaseWizardPage<InstallArguments>
	{
		/// <summary>
		/// Runs the database operations behind the buttons and validations (create, update, schema
		/// export, version, selection, info). It is built in the constructor from the page's
		/// inherited Id and SplashScreenManager and the page itself.
		/// </summary>
		private readonly DatabaseAction databaseAction;

		/// <summary>
		/// Backing field for DisplaySolrotiaDatabaseButtons; it is written only by
		/// SetSolrotiaDatabaseButtonVisibility.
		/// </summary>
		private bool displaySolrotiaDatabaseButtons;

		/// <summary>
		/// Connection options edited in FrmAdvancedSettings. The whole object is replaced when that
		/// dialog returns OK.
		/// </summary>
		public AdvancedSettings AdvancedSettings { get; private set; } = new AdvancedSettings();

		public UCSolrotiaServerMigrateDatabaseInformation()
			: base("DB", UIResources.lblSettingDatabaseInformation, ImageResources.GetSvgLargeImage("SOLROTIA"))
		{
			InitializeComponent();
			// Must follow InitializeComponent, because the combo only exists after it; the combo's
			// items come from the DatabaseAuthenticationType enum.
			ComboHelper.FillEnumCombo<DatabaseAuthenticationType>(cbxDatabaseCredentialOptions);
			chkEncryptDataAtRest.Text = UIResources.lblActivateEncryptionAtRest;

			// Goes through the setter so the update and version buttons are hidden too; the
			// designer leaves those two visible.
			DisplaySolrotiaDatabaseButtons = false;

			databaseAction = new DatabaseAction(Id, SplashScreenManager, this);
		}

		public string Database
		{
			get
			{
				return txtDatabase.Text;
			}

			set
			{
				txtDatabase.Text = value;
			}
		}

		[Category("Behavior")]
		[Description("Indicate if you display the buttons to manage a Daldevel Server database")]
		public bool DisplaySolrotiaDatabaseButtons
		{
			get
			{
				return displaySolrotiaDatabaseButtons;
			}

			set
			{
				// The setter stores the flag and toggles the buttons in one place.
				SetSolrotiaDatabaseButtonVisibility(value);
			}
		}

		[Category("Data")]
		[Description("Encrypt data at rest")]
		public bool EncryptDataAtRest
		{
			get
			{
				return chkEncryptDataAtRest.Checked;
			}

			set
			{
				chkEncryptDataAtRest.Checked = value;
			}
		}

		[Category("Data")]
		[Description("Database host")]
		public string Host
		{
			get
			{
				return txtHost.Text;
			}

			set
			{
				txtHost.Text = value;
			}
		}

		[Browsable(false)]
		public string InstanceId { get; set; }

		[Category("Data")]
		[Description("Indicate the use of integrated security for database authentication")]
		public bool IntegratedSecurity
		{
			get
			{
				// True only when the combo holds IntegratedSecurity; any other value means a
				// username and password are required.
				return ComboHelper.GetValue<DatabaseAuthenticationType>(cbxDatabaseCredentialOptions) == DatabaseAuthenticationType.IntegratedSecurity;
			}

			set
			{
				// False selects Custom; the explicit UpdateCredentialsEditState call keeps the
				// credential boxes in step without relying on the combo's change event.
				ComboHelper.SetValue<DatabaseAuthenticationType>(cbxDatabaseCredentialOptions, value ? DatabaseAuthenticationType.IntegratedSecurity : DatabaseAuthenticationType.Custom);
				UpdateCredentialsEditState();
			}
		}

		[Category("Data")]
		[Description("Database user password")]
		public string Password
		{
			get
			{
				return txtPasswordDatabase.Text;
			}

			set
			{
				txtPasswordDatabase.Text = value;
			}
		}

		[Category("Data")]
		[Description("Database username")]
		public string Username
		{
			get
			{
				return txtUsernameDatabase.Text;
			}

			set
			{
				txtUsernameDatabase.Text = value;
			}
		}

		public override bool CanMoveNext()
		{
			// Short-circuits in this order, so a failed connection or a missing database stops the
			// later checks and their message boxes. Each later check opens its own query.
			// ValidateNumberOfUsers never blocks.
			return base.CanMoveNext() &&
				   ValidateDatabaseInformation() &&
				   ValidateIsSqlDatabase() &&
				   ValidateHasNoSecurityProvider() &&
				   ValidateNumberOfUsers();
		}

		public ConnectionStringParameters GetConnectionStringParameters()
		{
			// TxtDatabase_ButtonClick builds a smaller set from the same editors but leaves out
			// the advanced settings.
			return new ConnectionStringParameters
			{
				Host = txtHost.Text,
				UserId = txtUsernameDatabase.Text,
				Password = txtPasswordDatabase.Text,
				Database = txtDatabase.Text,
				IntegratedSecurity = IntegratedSecurity,
				FailoverPartner = AdvancedSettings.FailoverPartner,
				MaxPoolSize = AdvancedSettings.MaxPoolSize,
				MinPoolSize = AdvancedSettings.MinPoolSize,
				RetryCount = AdvancedSettings.RetryCount,
				RetryInterval = AdvancedSettings.RetryInterval,
				Timeout = AdvancedSettings.Timeout,
				TrustServerCertificate = AdvancedSettings.TrustServerCertificate,
				EncryptedConnection = AdvancedSettings.UseEncryptedConnection,
				CustomSqlProperties = AdvancedSettings.CustomSqlProperties
			};
		}

		protected sealed override void SetParameters(InstallArguments installParameters)
		{
			// The lines below read the inherited parameters field rather than installParameters,
			// so the base call has to run first.
			base.SetParameters(installParameters);

			Host = parameters?.DatabaseHost;
			// With no arguments, integrated security is off and Custom is selected.
			IntegratedSecurity = parameters != null && parameters.DatabaseIntegratedSecurity;
			Database = parameters?.DatabaseName;
			// Keeps the checkbox's current value (checked by default in the designer) when there
			// are no arguments.
			EncryptDataAtRest = parameters?.EncryptDataAtRest ?? EncryptDataAtRest;
			Username = parameters?.DatabaseUserName;
			Password = parameters?.DatabasePassword;
			// Example: if DatabaseUserName is "  ", both the username and the password are taken
			// from the console values, even when a DatabasePassword was supplied.
			if (string.IsNullOrWhiteSpace(parameters?.DatabaseUserName))
			{
				Username = parameters?.ConsoleDatabaseUsername;
				Password = parameters?.ConsoleDatabasePassword;
			}

			// Each advanced setting keeps its current value when the arguments or that argument
			// are null.
			AdvancedSettings.Timeout = parameters?.DatabaseConnectionTimeout ?? AdvancedSettings.Timeout;
			AdvancedSettings.FailoverPartner = parameters?.DatabaseFailoverPartner ?? AdvancedSettings.FailoverPartner;
			AdvancedSettings.MaxPoolSize = parameters?.DatabaseMaxPoolSize ?? AdvancedSettings.MaxPoolSize;
			AdvancedSettings.MinPoolSize = parameters?.DatabaseMinPoolSize ?? AdvancedSettings.MinPoolSize;
			AdvancedSettings.RetryCount = parameters?.DatabaseRetryCount ?? AdvancedSettings.RetryCount;
			AdvancedSettings.RetryInterval = parameters?.DatabaseRetryInterval ?? AdvancedSettings.RetryInterval;
			AdvancedSettings.TrustServerCertificate = parameters?.DatabaseTrustServerCertificate ?? AdvancedSettings.TrustServerCertificate;
			AdvancedSettings.UseEncryptedConnection = parameters?.DatabaseUseEncryptedConnection ?? AdvancedSettings.UseEncryptedConnection;
			// ToList makes a separate list, so later edits in the advanced settings dialog do not
			// change the argument array.
			AdvancedSettings.CustomSqlProperties = parameters?.CustomSqlProperties?.ToList() ?? AdvancedSettings.CustomSqlProperties;

			// Signals the base page once every field is loaded.
			CallDataChanged(true);
		}

		protected override void UpdateParameters()
		{
			// Nothing to write back when no arguments were set.
			if (parameters == null)
			{
				return;
			}

			// Only the advanced settings and the encrypt flag are written here; host, database and
			// credentials go through UpdateParametersOnFormConfirmationByUser.
			parameters.DatabaseConnectionTimeout = AdvancedSettings.Timeout;
			parameters.DatabaseFailoverPartner = AdvancedSettings.FailoverPartner;
			parameters.DatabaseMaxPoolSize = AdvancedSettings.MaxPoolSize;
			parameters.DatabaseMinPoolSize = AdvancedSettings.MinPoolSize;
			parameters.DatabaseRetryCount = AdvancedSettings.RetryCount;
			parameters.DatabaseRetryInterval = AdvancedSettings.RetryInterval;
			parameters.DatabaseTrustServerCertificate = AdvancedSettings.TrustServerCertificate;
			parameters.DatabaseUseEncryptedConnection = AdvancedSettings.UseEncryptedConnection;
			parameters.CustomSqlProperties = AdvancedSettings.CustomSqlProperties.ToArray();
			parameters.EncryptDataAtRest = EncryptDataAtRest;
		}

		protected override void UpdateParametersOnFormConfirmationByUser()
		{
			SqlExpressInstallHelper.SetDatabaseInstallArguments(parameters, false, Host, Database, IntegratedSecurity, Username, Password);
		}

		protected override bool ValidateData()
		{
			// Host and database are always required; the username and password only count when
			// integrated security is off.
			return CheckMandatoryTextValues(Host, Database) &&
				   CheckMandatoryCredentialsFields();
		}

		private void ButCreateDatabase_Click(object sender, EventArgs e)
		{
			databaseAction.CreateDatabase(GetConnectionStringParameters(), InstanceId);
		}

		private void ButSaveDatabaseSchema_Click(object sender, EventArgs e)
		{
			// Cancelling the file dialog leaves the database untouched.
			if (sfdSaveSchema.ShowDialog(ParentForm) != DialogResult.OK)
			{
				return;
			}

			databaseAction.SaveSchema(GetConnectionStringParameters(), sfdSaveSchema.FileName, InstanceId);
		}

		private void ButUpdateDatabase_Click(object sender, EventArgs e)
		{
			databaseAction.UpdateDatabase(GetConnectionStringParameters(), InstanceId, InstanceType.IIS);
		}

		private void ButViewDatabaseVersion_Click(object sender, EventArgs e)
		{
			databaseAction.GetDatabaseVersion(GetConnectionStringParameters());
		}

		private void CbxDatabaseCredentialOptions_EditValueChanged(object sender, EventArgs e)
		{
			UpdateCredentialsEditState();
			OnDataChanged(sender, e);
		}

		private bool CheckMandatoryCredentialsFields()
		{
			// Example: with integrated security selected, an empty username and password still
			// pass.
			return IntegratedSecurity || CheckMandatoryTextValues(Username, Password);
		}

		private void chkEncryptDataAtRest_CheckedChanged(object sender, EventArgs e)
		{
			OnDataChanged(sender, e);
		}

		private void MandatoryData_EditValueChanged(object sender, EventArgs e)
		{
			OnDataChanged(sender, e);
		}

		private void OnDataChanged(object sender, EventArgs e)
		{
			CallDataChanged();
		}

		private void SetSolrotiaDatabaseButtonVisibility(bool visibility)
		{
			// The field is set first so the getter matches the button state.
			displaySolrotiaDatabaseButtons = visibility;
			butUpdateDatabase.Visible = visibility;
			butViewDatabaseVersion.Visible = visibility;
			butSaveDatabaseSchema.Visible = visibility;

			if (Debugger.IsAttached)
			{
				butCreateDatabase.Visible = visibility;
				butCreateDatabase.LookAndFeel.Style = LookAndFeelStyle.Flat;
				butCreateDatabase.Appearance.BackColor = Color.Red;
				butCreateDatabase.ToolTip = "Just creating the database is not enough we need to fill AppSettings, DataSourceSettings and Create an Admin. Maybe do the same thing RDM does with sql database. Alex M. 2020-06-30";
			}
		}

		private void SimpleButtonAdvancedSettings_Click(object sender, EventArgs e)
		{
			using (FrmAdvancedSettings frmAdvancedSettings = new FrmAdvancedSettings(AdvancedSettings, false))
			{
				// On cancel the previous AdvancedSettings object stays as it was.
				if (frmAdvancedSettings.ShowDialog(this) == DialogResult.OK)
				{
					AdvancedSettings = frmAdvancedSettings.AdvancedSettings;
					OnDataChanged(this, EventArgs.Empty);
				}
			}
		}

		private void SimpleButtonTestServer_Click(object sender, EventArgs e)
		{
			TestServerConnection();
		}

		private void TestServerConnection()
		{
			using (FrmTestDatabase testDatabaseForm = new FrmTestDatabase(GetConnectionStringParameters()))
			{
				testDatabaseForm.ShowDialog();
			}
		}

		private void TxtDatabase_ButtonClick(object sender, ButtonPressedEventArgs e)
		{
			// Only the basic connection fields are passed to database selection; the advanced
			// settings are left out.
			var connectionStringParams = new ConnectionStringParameters()
			{
				Host = txtHost.Text,
				UserId = txtUsernameDatabase.Text,
				Password = txtPasswordDatabase.Text,
				Database = txtDatabase.Text,
				IntegratedSecurity = IntegratedSecurity
			};

			try
			{
				// The selection result overwrites the credentials, the database name and the
				// authentication type but not the host. Setting IntegratedSecurity also refreshes
				// the enabled state of the credential boxes.
				var selectedDatabase = databaseAction.SelectDatabase(connectionStringParams);
				txtUsernameDatabase.Text = selectedDatabase.UserId;
				txtPasswordDatabase.Text = selectedDatabase.Password;
				txtDatabase.Text = selectedDatabase.Database;
				IntegratedSecurity = selectedDatabase.IntegratedSecurity;
			}
			catch (InvalidCredentialException ex)
			{
				// Only invalid credentials are caught and shown here; other exceptions from the
				// selection propagate.
				MessageHelper.Error(ParentForm, ex.Message, false);
			}
		}

		private void TxtHost_ButtonClick(object sender, ButtonPressedEventArgs e)
		{
			string serverName = databaseAction.SelectServerInstance();

			// An empty or whitespace result leaves the current host unchanged.
			if (string.IsNullOrWhiteSpace(serverName))
			{
				return;
			}

			txtHost.Text = serverName;
		}

		private void UpdateCredentialsEditState()
		{
			txtUsernameDatabase.Enabled = !IntegratedSecurity;
			txtPasswordDatabase.Enabled = !IntegratedSecurity;
		}

		private bool ValidateDatabaseInformation()
		{
			var databaseInformation = databaseAction.GetDatabaseInfo(GetConnectionStringParameters());

			// A null result fails the check without showing a message from this method.
			if (databaseInformation == null)
			{
				return false;
			}
			
			if (!databaseInformation.CredentialsAreValid)
			{
				MessageHelper.Error(this, MsgResources.TheDatabaseUserOrPasswordIsInvalid, false);
				return false;
			}

			if (!databaseInformation.DatabaseExists)
			{
				MessageHelper.Error(this, MsgResources.TheDatabaseDoesNotExist, false);
				// A missing database clears ExistingDatabaseHasAppSettings. Invalid credentials
				// return earlier and leave it unchanged.
				parameters.ExistingDatabaseHasAppSettings = false;
				return false;
			}

			// The flag is taken from ContainsEncryptedData, not from HasAppSettings.
			parameters.ExistingDatabaseHasAppSettings = databaseInformation.ContainsEncryptedData;

			return true;
		}

		private bool ValidateHasNoSecurityProvider()
		{
			// Opens its own adapter from the merged connection parameters, separate from
			// databaseAction.
			var databaseAdapter = new SqlDatabaseAdapter(SqlDatabaseAdapter.GetConnectionString(GetConnectionStringParameters()), SOLROTIA.Console.Common.Business.Manager.LogManager.GetLogger());
			// Messages accumulate so that the instance warning and the repository warning can
			// appear together in one dialog.
			string errorMessages = "";
			var dataSourceSettings = databaseAdapter.GetDataSourceSettings();
			if (dataSourceSettings == null)
			{
				// Failing to read the data source settings blocks the page even though the
				// connection itself worked.
				MessageHelper.Error(this, MsgResources.ServerConnectedSuccessfullyButUnableToRetrieveServerInformations, false);
				return false;
			}
			if (dataSourceSettings.HasSecurityProvider())
			{
				errorMessages += MsgResources.BRAROVANConsoleSqlMigrationSecurityProviderInstanceWarning + "\n\n";
			}

			var repositoryNamesWithSecurityProvider = databaseAdapter.GetNamesFromRepositoriesWithSecurityProviders();
			// A null or empty list of repository names adds nothing.
			if (repositoryNamesWithSecurityProvider != null && repositoryNamesWithSecurityProvider.Any())
			{
				errorMessages += string.Format(MsgResources.BRAROVANConsoleSqlMigrationSecurityProviderVaultsWarningX, string.Join("\n", repositoryNamesWithSecurityProvider) ?? "");
			}

			// Any accumulated message blocks the page, and it is shown with hyperlink support.
			if (!string.IsNullOrEmpty(errorMessages))
			{
				MessageHelper.ErrorWithHyperlink(this, errorMessages, false);
				return false;
			}

			return true;
		}

		private bool ValidateIsSqlDatabase()
		{
			// Queries the database info again instead of reusing the result from
			// ValidateDatabaseInformation.
			var databaseInformation = databaseAction.GetDatabaseInfo(GetConnectionStringParameters());

			// A database that already holds app settings is rejected as a migration target.
			if (databaseInformation.HasAppSettings)
			{
				MessageHelper.Error(this, MsgResources.TheSelectedDatabaseIsAlreadyADaldevelServerDatabase, false);
				return false;
			}

			return true;
		}
		/// <summary>
		/// Licensed-user threshold used by ValidateNumberOfUsers.
		/// </summary>
		private readonly int BRAROVANFreeMaxUserCount = 10;
		private bool ValidateNumberOfUsers()
		{
			SqlDatabaseAdapter databaseAdapter = new SqlDatabaseAdapter(SqlDatabaseAdapter.GetConnectionString(GetConnectionStringParameters()), SOLROTIA.Console.Common.Business.Manager.LogManager.GetLogger());
			int numberOfUser = databaseAdapter.GetLicenseUserCount();
			// Example: 12 licensed users exceeds 10, so the formatted warning is stored on the
			// arguments and shown, while exactly 10 passes silently. Either way the method returns
			// true.
			if (numberOfUser > BRAROVANFreeMaxUserCount)
			{
				((SOLROTIACommandArguments)parameters).DatabaseUserCountWarningMessage = string.Format(MsgResources.ResourceManager.GetString("LicenseWarningMigratingADataSourceWithMoreThanMaximumNumberUsersForBRAROVANFree"), numberOfUser, BRAROVANFreeMaxUserCount);
				MessageHelper.Warning(this, ((SOLROTIACommandArguments)parameters).DatabaseUserCountWarningMessage);
			}
			return true;
		}
	}
}
