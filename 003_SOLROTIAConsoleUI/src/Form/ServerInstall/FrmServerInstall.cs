/*
 * Builds the standard server-install wizard as a chain of pages, each link with an optional
 * predicate deciding whether it is passed over. InitializePages builds the chain, and it must
 * already have run when the constructors execute, since both read activeLink. The lambdas read
 * this.parameters only when evaluated, so arguments assigned in the constructor drive every later
 * skip decision. Compared with the Kestrel flow, it adds an SQL migration page, IIS settings and
 * an optional gateway installation page.
 */
namespace SOLROTIA.Console.UI.Form.ServerInstall;

using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using SOLROTIA.Console.Common.Business.Argument;
using SOLROTIA.Console.Common.Business.Helper;
using SOLROTIA.Console.UI.Business;
using SOLROTIA.Console.UI.UserControls;

public class FrmServerInstall : FrmBaseServerInstall
{
    private IContainer components;

    public FrmServerInstall()
    {
        this.SetActivePage(this.activeLink.Page);
    }

    public FrmServerInstall(InstallArguments parameters)
    {
        // Empty database fields are filled with defaults before the arguments are stored, so later
        // pages see completed values.
        SqlExpressInstallHelper.ReplaceEmptyDatabaseInstallArgumentsWithDefault(parameters);        
        this.parameters = parameters;
        // SkipCondition is always set on the first link here, so it is invoked directly; during an
        // SQL migration the database information page is replaced by the next one.
        this.SetActivePage(this.activeLink.SkipCondition.Invoke() ? this.GetNextPage() : this.activeLink.Page);
    }

    protected override void InitializePages()
    {
        base.InitializePages();
        // Checked once while the chain is built; the gateway page's predicate uses this captured
        // value rather than a fresh check.
        bool daldevelGatewayIsInstalled = DaldevelGatewayHelper.IsInstalled();

        this.activeLink = new InstallPageChain
        {
            Page = new UCSolrotiaServerInstallDatabaseInformation(),
            SkipCondition = () => this.parameters.IsSqlMigration
        };


        // The two database pages have opposite predicates on IsSqlMigration, and the administrator
        // and encryption-key pages have opposite predicates on ExistingDatabaseHasAppSettings, so
        // exactly one page of each pair applies.
        this.activeLink
        .SetNextLink(new UCSolrotiaServerMigrateDatabaseInformation(), () => !this.parameters.IsSqlMigration)
        .SetNextLink(new UCGeneral(), () => this.parameters.ExistingDatabaseHasAppSettings)
        .SetNextLink(new UCFileInformationServerInstall(), null)
        .SetNextLink(new UCAddMissingSerialJWT(), this.CheckOrMigrateLicenseJWT)
        .SetNextLink(new UCIISSettings(), null)
        .SetNextLink(new UCAdministratorSettings(), () => this.parameters.ExistingDatabaseHasAppSettings)
        .SetNextLink(new UCImportEncryptionKeys(), () => !this.parameters.ExistingDatabaseHasAppSettings)
        .SetNextLink(new UCSchedulerInstallation(), null)
        .SetNextLink(new UCDaldevelGatewayInstallation(), () => !VersionHelper.IsGatewaySideBySideInstallationSupported(this.parameters.InstallVersion) || daldevelGatewayIsInstalled)
        .SetNextLink(new UCCreateRecoveryKit(false), null)
        .SetNextLink(new UCConfirmation(null), null);

        Translating += this.TranslatePages;
    }

    protected override void OnInitializingComponent()
    {
        base.OnInitializingComponent();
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

    /// <summary>
    /// Footer top at 596 plus its 33 height equals the 629 client height, so the panel sits flush
    /// with the bottom edge.
    /// </summary>
    private void InitializeComponent()
    {
        ((ISupportInitialize)this.panelControlFooter).BeginInit();
        this.SuspendLayout();
        this.panelControlFooter.Location = new Point(0, 596);
        this.panelControlFooter.Size = new Size(651, 33);
        this.AutoScaleDimensions = new SizeF(6F, 13F);
        this.AutoScaleMode = AutoScaleMode.Font;
        this.ClientSize = new Size(651, 629);
        this.MinimumSize = new Size(653, 661);
        this.Name = "FrmServerInstall";
        this.Text = "FrmServerInstall";
        ((ISupportInitialize)this.panelControlFooter).EndInit();
        this.ResumeLayout(false);
        this.PerformLayout();
    }
}
