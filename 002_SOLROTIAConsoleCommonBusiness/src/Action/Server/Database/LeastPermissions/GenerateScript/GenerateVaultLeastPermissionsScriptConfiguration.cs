using SOLROTIA.Console.Common.Business.Action.Server.Database.LeastPermissions.ApplyLeastPermissions;
using SOLROTIA.Console.Common.Business.Argument;
using SOLROTIA.Console.Common.Business.Helper.Log;

namespace SOLROTIA.Console.Common.Business.Action.Server.Database.LeastPermissions.GenerateScript
{
    /// <summary>
    /// The vault user's permission script, kept here by the generation step for the export step.
    /// </summary>
    public class GenerateVaultLeastPermissionsScriptConfiguration : ApplyVaultLeastPermissionsConfiguration, IExportScriptConfiguration
    {
        public GenerateVaultLeastPermissionsScriptConfiguration(LeastPermissionsArguments arguments, ILogger logger) : base(arguments, logger)
        {
        }

        public Action<string> GenerateScriptCallBack { get; set; }

        public string GeneratedScript { get; set; }
    }
}
