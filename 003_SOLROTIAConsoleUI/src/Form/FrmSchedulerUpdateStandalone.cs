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
    /// Updates the scheduler service installed without an instance: the installation file and the
    /// database it runs on, then the summary and the SchedulerUpdateStandalone command.
    /// </summary>
    public class FrmSchedulerUpdateStandalone : FrmSimpleWizard
    {
        private readonly InstallSchedulerStandaloneArguments parameters;

        /// <summary>
        /// The arguments may be null (no response file).
        /// </summary>
        public FrmSchedulerUpdateStandalone(InstallSchedulerStandaloneArguments arguments)
        {
            this.parameters = arguments ?? new InstallSchedulerStandaloneArguments();

            MoveToFirstPage();
        }

        protected override bool ShowEulaConfirmationLabel => true;

        protected override bool IsUpdate => true;

        protected override IConsoleCommand GetConsoleCommand()
        {
            return ConsoleCommandFactory.Get(CLICommand.SchedulerUpdateStandalone, parameters);
        }

        protected override string GetOkButtonCaption()
        {
            return UIResources.lblUpdate;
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
                new UCConfirmation()
            });

            Translating += (sender, args) =>
            {
                this.Text = UIResources.lblUpdate;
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
