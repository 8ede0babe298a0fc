using SOLROTIA.Console.Common.Business.Database.Schema;
using Microsoft.Web.Administration;

namespace SOLROTIA.Console.Common.Business.Action.Server.Database.LeastPermissions.ApplyLeastPermissions.Steps
{
	/// <summary>
	/// Gives the user the web application (vault) connects as only the permissions it needs.
	/// </summary>
	internal class ApplyVaultLeastPermissions : ApplyLeastPermissionsStep<IVaultLeastPermissionsConfiguration>
	{
		public ApplyVaultLeastPermissions(IVaultLeastPermissionsConfiguration configuration, bool neverFails = false) : base(configuration, neverFails)
		{
		}

		protected override string Role => "vault";

		protected override void Apply(SchemaManager schemaManager, string userName)
		{
			schemaManager.ApplyVaultUserLeastPermissions(Configuration.DatabaseScriptsPath, userName, Configuration.UseWindowsUser, Configuration.Contained);
		}

		/// <summary>
		/// A named user wins. With Windows authentication and no name, the web application connects
		/// as its application pool identity.
		/// </summary>
		protected override string GetUserName()
		{
			if (!string.IsNullOrWhiteSpace(Configuration.VaultDBUser) || !Configuration.UseWindowsUser)
			{
				return Configuration.VaultDBUser;
			}

			(ProcessModelIdentityType identityType, string username) = Configuration.AppPoolUser;
			return identityType switch
			{
				ProcessModelIdentityType.LocalSystem => @"NT AUTHORITY\SYSTEM",
				ProcessModelIdentityType.LocalService => @"NT AUTHORITY\LOCAL SERVICE",
				ProcessModelIdentityType.NetworkService => @"NT AUTHORITY\NETWORK SERVICE",
				ProcessModelIdentityType.SpecificUser => WindowsUserResolver.GetUserName(System.ServiceProcess.ServiceAccount.User, username),
				ProcessModelIdentityType.ApplicationPoolIdentity when Configuration is IAccessRightsConfiguration accessRights => $@"IIS APPPOOL\{accessRights.AppPoolName}",
				_ => null
			};
		}
	}
}
