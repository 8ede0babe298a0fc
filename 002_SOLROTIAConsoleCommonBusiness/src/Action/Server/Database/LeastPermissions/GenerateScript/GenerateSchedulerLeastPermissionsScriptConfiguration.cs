using SOLROTIA.Console.Common.Business.Action.Server.Database.LeastPermissions.ApplyLeastPermissions;
using SOLROTIA.Console.Common.Business.Argument;
using SOLROTIA.Console.Common.Business.Helper.Log;

namespace SOLROTIA.Console.Common.Business.Action.Server.Database.LeastPermissions.GenerateScript
{
    /// <summary>
    /// The scheduler user's permission script, kept here by the generation step for the export
    /// step.
    /// </summary>
    public class GenerateSchedulerLeastPermissionsScriptConfiguration : ApplySchedulerLeastPermissionsConfiguration, IExportScriptConfiguration
    {
        public GenerateSchedulerLeastPermissionsScriptConfiguration(LeastPermissionsArguments arguments, ILogger logger) : base(arguments, logger)
        {
        }

        public Action<string> GenerateScriptCallBack { get; set; }

        public string GeneratedScript { get; set; }
    }
}
