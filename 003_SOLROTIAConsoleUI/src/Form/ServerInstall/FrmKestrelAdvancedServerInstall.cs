/*
 * Builds the wizard for a Kestrel-hosted server install as a chain of pages, each link with an
 * optional predicate deciding whether it is passed over. InitializePages builds the chain, and it
 * must already have run when either constructor body executes, because both read activeLink to
 * pick the opening page. This flow has Kestrel and Kestrel service pages where the other flow has
 * IIS settings, and it has no migration or gateway page.
 */
namespace SOLROTIA.Console.UI.Form.ServerInstall;

using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using SOLROTIA.Console.Common.Business.Argument;
using SOLROTIA.Console.Common.Business.Helper;
using SOLROTIA.Console.Common.Business.Helper.Kestrel;
using SOLROTIA.Console.UI.Business;
using SOLROTIA.Console.UI.UserControls;

public class FrmKestrelAdvancedServerInstall : FrmBaseServerInstall
{
    private IContainer components;

    public FrmKestrelAdvancedServerInstall()
    {
        // Derives Kestrel-specific install arguments from whatever the base form already holds in
        // parameters, then always opens on the first page.
        this.parameters = new KestrelInstallHelper(this.parameters).GetInstallArguments();
        this.SetActivePage(this.activeLink.Page);
    }

    public FrmKestrelAdvancedServerInstall(KestrelAdvancedInstallArguments parameters)
    {
        this.parameters = parameters;
        // The first link has no SkipCondition, so the null-conditional falls back to false and the
        // database page is shown; the chain's lambdas read this.parameters lazily, so assigning it
        // here still takes effect.
        this.SetActivePage(this.activeLink.SkipCondition?.Invoke() ?? false ? this.GetNextPage() : this.activeLink.Page);
    }

    protected override void InitializePages()
    {
        base.InitializePages();
        DaldevelGatewayHelper.IsInstalled();

        this.activeLink = new InstallPageChain
        {
            Page = new UCSolrotiaServerInstallDatabaseInformation()
        };        
       
        // UCAdministratorSettings and UCImportEncryptionKeys have opposite predicates on
        // ExistingDatabaseHasAppSettings, so exactly one of the two applies.
        this.activeLink.
        SetNextLink(new UCGeneral(), () => this.parameters.ExistingDatabaseHasAppSettings).
        SetNextLink(new UCFileInformationServerInstall(), null).
        SetNextLink(new UCAddMissingSerialJWT(), this.CheckOrMigrateLicenseJWT).
        SetNextLink(new UCKestrelSettings(false), null).
        SetNextLink(new UCKestrelServiceSettings(), null).
        SetNextLink(new UCAdministratorSettings(), () => this.parameters.ExistingDatabaseHasAppSettings).
        SetNextLink(new UCImportEncryptionKeys(), () => !this.parameters.ExistingDatabaseHasAppSettings).
        SetNextLink(new UCSchedulerInstallation(), null).
        SetNextLink(new UCCreateRecoveryKit(false), null).
        SetNextLink(new UCConfirmation(null), null);

        this.Translating += this.TranslatePages;
    }

    protected override void OnInitializingComponent()
    {
        base.OnInitializingComponent();
        // Runs after the base step so this localized title is the one kept.
        this.Text = Daldevel.RemoteDesktopManager.Properties.UIResources.lblInstallNewServerInstance;
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && this.components != null)
        {
            this.components.Dispose();
        }

        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        this.components = new Container();
        this.AutoScaleMode = AutoScaleMode.Font;
        this.ClientSize = new Size(800, 450);
        this.Text = "FrmKestrelAdvancedServerInstall";
    }
}
