using SOLROTIA.Console.Common.Business.Argument;

namespace SOLROTIA.Console.UI.Form
{
    /// <summary>
    /// Updates the scheduler service installed without an instance: the installation file and the
    /// database it runs on, then the summary and the SchedulerUpdateStandalone command.
    /// </summary>
    public class FrmSchedulerUpdateStandalone : FrmSchedulerInstallStandalone
    {
        public FrmSchedulerUpdateStandalone(InstallSchedulerStandaloneArguments arguments) : base(arguments)
        {
        }

        protected override bool IsUpdate => true;
    }
}
