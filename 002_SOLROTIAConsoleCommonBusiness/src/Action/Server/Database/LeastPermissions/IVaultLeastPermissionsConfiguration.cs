using Microsoft.Web.Administration;

namespace SOLROTIA.Console.Common.Business.Action.Server.Database.LeastPermissions;

/// <summary>
/// Least permissions of the database user the web application (vault) runs as.
/// </summary>
public interface IVaultLeastPermissionsConfiguration : ILeastPermissionsConfiguration
{
    (ProcessModelIdentityType identityType, string username) AppPoolUser { get; }

    string VaultDBUser { get; }
}
