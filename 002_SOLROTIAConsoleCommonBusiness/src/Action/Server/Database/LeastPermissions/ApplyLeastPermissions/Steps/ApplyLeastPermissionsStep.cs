using SOLROTIA.Console.Common.Business.Database;
using SOLROTIA.Console.Common.Business.Database.Schema;

namespace SOLROTIA.Console.Common.Business.Action.Server.Database.LeastPermissions.ApplyLeastPermissions.Steps
{
	/// <summary>
	/// Gives one database user only the permissions its role needs, through the least-permissions
	/// manager of the Daldevel.DatabaseUpgrade library deployed with the instance.
	/// </summary>
	internal abstract class ApplyLeastPermissionsStep<T> : TaskChainStep<T> where T : ILeastPermissionsConfiguration
	{
		protected ApplyLeastPermissionsStep(T configuration, bool neverFails) : base(configuration, neverFails)
		{
		}

		/// <summary>Role of the user in messages, "vault" or "scheduler".</summary>
		protected abstract string Role { get; }

		protected abstract void Apply(SchemaManager schemaManager, string userName);

		/// <summary>The database user of the role; null or empty when it cannot be told.</summary>
		protected abstract string GetUserName();

		protected override bool Run()
		{
			// An engine or a deployed library without least permissions leaves the user's rights as
			// they are; that is not an error.
			if (!LeastPermissionsSupport.IsSupported(Configuration.DatabaseAdapter))
			{
				LogWarning($"Least permissions are not supported for {LeastPermissionsSupport.GetEngineName(Configuration.DatabaseAdapter)}.");
				return true;
			}

			if (!SchemaManager.SupportsUserLeastPermissions(Configuration.DatabaseScriptsPath))
			{
				LogWarning("The deployed database scripts do not support least permissions.");
				return true;
			}

			string userName = GetUserName();
			if (string.IsNullOrWhiteSpace(userName))
			{
				LogWarning($"No {Role} database user is set; least permissions were not applied.");
				return true;
			}

			// A role without a user of its own connects as the console user, which must keep the
			// rights the console creates and upgrades the database with.
			if (string.Equals(userName, GetConsoleUserName(), StringComparison.OrdinalIgnoreCase))
			{
				LogInfo($"The {Role} connects as the console user '{userName}'; its permissions are left as they are.");
				return true;
			}

			LogInfo($"Applying least permissions to the {Role} user '{userName}'...");

			if (!Configuration.IsDbOwner())
			{
				LogError("The console user must own the database to apply least permissions.");
				return false;
			}

			// A user of a contained database has no server login; any other user needs one, and the
			// console user must be allowed to alter it.
			if (!Configuration.Contained)
			{
				if (!Configuration.CanAlterLoginUsers())
				{
					LogError("The console user is not allowed to alter logins.");
					return false;
				}

				if (!Configuration.LoginExists(userName))
				{
					LogError($"The login '{userName}' does not exist on the database server.");
					return false;
				}
			}

			Apply(new SchemaManager(Logger, Configuration.DatabaseAdapter), userName);
			LogDone();
			return true;
		}

		private string GetConsoleUserName()
		{
			string connectionString = Configuration.DatabaseAdapter switch
			{
				SqlDatabaseAdapter adapter => adapter.ConnectionString,
				PostgreSqlDatabaseAdapter adapter => adapter.ConnectionString,
				_ => null
			};

			return connectionString == null ? null : ConnectionStringParameters.FromSqlConnectionString(connectionString).UserId;
		}
	}
}
