using SOLROTIA.Console.Common.Business.Argument;
using SOLROTIA.Console.Common.Business.Helper.Log;

namespace SOLROTIA.Console.Common.Business.Action.Server.Database.LeastPermissions.ApplyLeastPermissions
{
    /// <summary>
    /// The scheduler's database user is the one named in the arguments.
    /// </summary>
    public class ApplySchedulerLeastPermissionsConfiguration : LeastPermissionsConfiguration, ISchedulerLeastPermissionsConfiguration
    {
        public ApplySchedulerLeastPermissionsConfiguration(LeastPermissionsArguments arguments, ILogger logger) : base(arguments, logger)
        {
        }

        public string SchedulerDBUser => Arguments.DBUserName;
    }
}
