using SOLROTIA.Console.Common.Business.Database.Schema;

namespace SOLROTIA.Console.Common.Business.Action.Server.Database.LeastPermissions.ApplyLeastPermissions.Steps
{
	/// <summary>
	/// Gives the user the scheduler service connects as only the permissions it needs.
	/// </summary>
	internal class ApplySchedulerLeastPermissions : ApplyLeastPermissionsStep<ISchedulerLeastPermissionsConfiguration>
	{
		public ApplySchedulerLeastPermissions(ISchedulerLeastPermissionsConfiguration configuration, bool neverFails = false) : base(configuration, neverFails)
		{
		}

		protected override string Role => "scheduler";

		protected override void Apply(SchemaManager schemaManager, string userName)
		{
			schemaManager.ApplySchedulerUserLeastPermissions(Configuration.DatabaseScriptsPath, userName, Configuration.UseWindowsUser, Configuration.Contained);
		}

		/// <summary>
		/// A named user wins. With Windows authentication and no name, the scheduler connects as
		/// the account its service runs under.
		/// </summary>
		protected override string GetUserName()
		{
			if (string.IsNullOrWhiteSpace(Configuration.SchedulerDBUser) && Configuration.UseWindowsUser && Configuration is IAccessRightsConfiguration accessRights)
			{
				return WindowsUserResolver.GetUserName(accessRights.SchedulerServiceAccount, accessRights.SchedulerServiceUsername);
			}

			return Configuration.SchedulerDBUser;
		}
	}
}
