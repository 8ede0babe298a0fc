/*
 * Parameterless command payload whose constructor fixes Command to scheduler uninstall.
 */
namespace SOLROTIA.Console.Common.Business.Response
{
    public class SchedulerUninstall : SOLROTIACommand
    {
        public SchedulerUninstall()
        {
            this.Command = @"scheduler uninstall";
        }
    }
}
