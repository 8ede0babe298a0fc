using System.Linq;
using SOLROTIA.Console.Common.Business.Argument;
using SOLROTIA.Console.UI.Enums;
using SOLROTIA.Console.UI.Interfaces;
using SOLROTIA.Console.UI.Models;
using SOLROTIA.Console.UI.UserControls;
using SOLROTIA.Console.UI.UserControls.Scheduler;
using Daldevel.RemoteDesktopManager.Properties;

namespace SOLROTIA.Console.UI.Form
{
    /// <summary>
    /// Installs the scheduler service on a machine without an instance: the installation file, its
    /// database and the encryption keys backup, then the summary and the SchedulerInstallStandalone
    /// command. An update (<see cref="FrmSchedulerUpdateStandalone"/>) has no keys page and runs
    /// SchedulerUpdateStandalone.
    /// </summary>
    public class FrmSchedulerInstallStandalone : FrmSimpleWizard
    {
        private readonly InstallSchedulerStandaloneArguments parameters;

        /// <summary>
        /// The arguments may be null (no response file).
        /// </summary>
        public FrmSchedulerInstallStandalone(InstallSchedulerStandaloneArguments arguments)
        {
            this.parameters = arguments ?? new InstallSchedulerStandaloneArguments();

            MoveToFirstPage();
        }

        protected override bool ShowEulaConfirmationLabel => true;

        protected override IConsoleCommand GetConsoleCommand()
        {
            return ConsoleCommandFactory.Get(IsUpdate ? CLICommand.SchedulerUpdateStandalone : CLICommand.SchedulerInstallStandalone, parameters);
        }

        protected override string GetOkButtonCaption()
        {
            return IsUpdate ? UIResources.lblUpdate : UIResources.lblInstall;
        }

        protected override void OnInitializingComponent()
        {
            base.OnInitializingComponent();

            this.ClientSize = new System.Drawing.Size(563, 368);
            this.MinimumSize = new System.Drawing.Size(565, 400);

            InitPages(new IWizardPage[]
            {
                new UCSchedulerInstallationFileStandalone(),
                new UCSchedulerDatabaseInfoStandalone(),
                IsUpdate ? null : new UCSchedulerImportKeysStandalone(),
                new UCConfirmation()
            }.Where(page => page != null));

            Translating += (sender, args) =>
            {
                this.Text = IsUpdate ? UIResources.lblUpdate : UIResources.lblInstallScheduler;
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
