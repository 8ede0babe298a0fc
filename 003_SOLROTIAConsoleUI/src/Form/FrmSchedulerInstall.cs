using SOLROTIA.Console.Common.Business.Argument;
using SOLROTIA.Console.Common.Business.Response.Interfaces;
using SOLROTIA.Console.UI.Enums;
using SOLROTIA.Console.UI.Interfaces;
using SOLROTIA.Console.UI.Models;
using SOLROTIA.Console.UI.UserControls;
using Daldevel.RemoteDesktopManager.Properties;

namespace SOLROTIA.Console.UI.Form
{
    /// <summary>
    /// Installs the scheduler service of the selected instance: the service account page, then the
    /// summary, then the SchedulerInstall command.
    /// </summary>
    public partial class FrmSchedulerInstall : FrmSimpleWizard
    {
        private readonly InstallSchedulerArguments parameters;

        /// <summary>
        /// The arguments may be null (no response file); the instance is always the selected one.
        /// </summary>
        public FrmSchedulerInstall(IInstanceSummary instanceSummary, InstallSchedulerArguments arguments)
        {
            this.parameters = arguments ?? new InstallSchedulerArguments();
            this.parameters.SOLROTIAPath = instanceSummary?.Id;
            this.parameters.InstanceType = instanceSummary?.InstanceType ?? this.parameters.InstanceType;

            // The page asks before a service account that cannot read an encrypted configuration.
            this.ucSchedulerParameterWizardPage.Version = instanceSummary?.Version;
            this.ucSchedulerParameterWizardPage.EncryptedConfiguration = instanceSummary?.EncryptConfiguration ?? false;

            MoveToFirstPage();
        }

        protected override IConsoleCommand GetConsoleCommand()
        {
            return ConsoleCommandFactory.Get(CLICommand.SchedulerInstall, parameters);
        }

        protected override string GetOkButtonCaption()
        {
            return UIResources.lblInstall;
        }

        protected override void OnInitializingComponent()
        {
            base.OnInitializingComponent();
            InitializeComponent();

            InitPages(new IWizardPage[]
            {
                this.ucSchedulerParameterWizardPage,
                new UCConfirmation()
            });

            Translating += (sender, args) =>
            {
                this.Text = UIResources.lblInstallScheduler;
            };
        }

        /// <summary>
        /// Every page edits the same arguments, so the command gets what each page set.
        /// </summary>
        protected override void PageChanged(IWizardPage page)
        {
            base.PageChanged(page);

            if (page != null)
            {
                page.Parameters = parameters;
            }
        }
    }
}
