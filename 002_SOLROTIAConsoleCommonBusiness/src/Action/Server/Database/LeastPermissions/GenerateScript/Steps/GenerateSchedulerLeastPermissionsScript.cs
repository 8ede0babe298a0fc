using SOLROTIA.Console.Common.Business.Database.Schema;

namespace SOLROTIA.Console.Common.Business.Action.Server.Database.LeastPermissions.GenerateScript.Steps
{
	/// <summary>
	/// Builds the scheduler user's permission script with the deployed database library; nothing is
	/// run against the database.
	/// </summary>
	internal class GenerateSchedulerLeastPermissionsScript : TaskChainStep<GenerateSchedulerLeastPermissionsScriptConfiguration>
	{
		public GenerateSchedulerLeastPermissionsScript(GenerateSchedulerLeastPermissionsScriptConfiguration configuration) : base(configuration)
		{
		}

		protected override bool Run()
		{
			Configuration.GeneratedScript = new SchemaManager(Logger, Configuration.DatabaseAdapter)
				.BuildSchedulerUserLeastPermissionsQuery(Configuration.DatabaseScriptsPath, Configuration.SchedulerDBUser, Configuration.UseWindowsUser, Configuration.Contained);

			// A library without the query method gives no script, which is a failure here.
			if (string.IsNullOrEmpty(Configuration.GeneratedScript))
			{
				LogError("The deployed database scripts cannot build a least permissions script.");
				return false;
			}

			LogDone();
			return true;
		}
	}
}
