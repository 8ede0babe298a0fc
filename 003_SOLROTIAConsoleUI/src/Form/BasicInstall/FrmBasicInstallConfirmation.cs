/*
 * Shows, for confirmation, the credentials held in a BasicInstallArguments in read-only fields:
 * database login, administrator login and backup encryption key password. The constructor stores
 * the arguments, hides the database section when SQL is found on localhost, fills labels and
 * values, then renames and resizes the OK button. The constructor body uses controls that
 * InitializeComponent creates inside OnInitializingComponent, so that override must have run
 * first.
 */
using SOLROTIA.Console.Common.Business.Argument;
using SOLROTIA.Console.Common.Business.Helper;
using SOLROTIA.Console.UI.Form.Base;
using Daldevel.RemoteDesktopManager.Properties;

namespace SOLROTIA.Console.UI.Form.BasicInstall;

public partial class FrmBasicInstallConfirmation : FrmBaseOkDialog
{
	#region Fields
	private readonly BasicInstallArguments installArguments;
	#endregion

	#region Constructors
	public FrmBasicInstallConfirmation(BasicInstallArguments arguments)
	{
		this.installArguments = arguments;

		// The database rows appear only when the localhost SQL check returns false.
		this.tableLayoutPanelDatabase.Visible = !SqlExpressInstallHelper.CheckIsSQLInstalledOnLocalhost();

		this.SetLabelText();
		this.SetButtonsInfo();

		this.HeaderText = UIResources.gbBeforeGoingAnyFurther;
	}
	#endregion

	#region Methods
	protected override void OnInitializingComponent()
	{
		base.OnInitializingComponent();
		this.InitializeComponent();
	}

	private void SetButtonsInfo()
	{
		this.butOk.Text = UIResources.butSaveAs;
		this.butOk.Padding = new System.Windows.Forms.Padding(10, 0, 10, 0);
		// The width fits the padded text, but the height is copied from Cancel so both buttons
		// line up.
		var m = this.butOk.CalcBestSize();
		m.Height = this.butCancel.Height;
		this.butOk.Size = m;
	}

	private void SetLabelText()
	{
		this.lblDatabaseUsername.Text = UIResources.lblUserName;
		this.lblDatabasePassword.Text = UIResources.lblPassword;
		this.lblBrarovanUsername.Text = UIResources.lblUserName;
		this.lblBrarovanPassword.Text = UIResources.lblPassword;
		this.lblKeysPassword.Text = UIResources.lblPassword;

		this.lblDatabaseUsernameValue.Text = this.installArguments.DatabaseUserName;
		this.lblDatabasePasswordValue.Text = this.installArguments.DatabasePassword;
		this.lblBrarovanUsernameValue.Text = this.installArguments.AdministratorUsername;
		this.lblBrarovanPasswordValue.Text = this.installArguments.AdministratorPassword;
		this.lblKeysPasswordValue.Text = this.installArguments.BackupEncryptionKeysPassword;
	}
	#endregion
}
