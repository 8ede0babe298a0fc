using SOLROTIA.Console.Common.Business.Argument;
using SOLROTIA.Console.Common.Business.Helper.Log;
using SOLROTIA.Console.Common.Business.Instance.InstanceDetail;
using Microsoft.Web.Administration;

namespace SOLROTIA.Console.Common.Business.Action.Server.Database.LeastPermissions.ApplyLeastPermissions
{
    /// <summary>
    /// The vault's database user is the one named in the arguments.
    /// </summary>
    public class ApplyVaultLeastPermissionsConfiguration : LeastPermissionsConfiguration, IVaultLeastPermissionsConfiguration
    {
        public ApplyVaultLeastPermissionsConfiguration(LeastPermissionsArguments arguments, ILogger logger) : base(arguments, logger)
        {
        }

        /// <summary>
        /// Read from IIS on each call; an instance that is not an IIS application has no pool and
        /// throws.
        /// </summary>
        public (ProcessModelIdentityType identityType, string username) AppPoolUser =>
            CurrentInstanceInformation.WebApp is WebApp webApp
                ? webApp.GetAppPoolUser()
                : throw new InvalidOperationException("The instance has no application pool.");

        public string VaultDBUser => Arguments.DBUserName;
    }
}
