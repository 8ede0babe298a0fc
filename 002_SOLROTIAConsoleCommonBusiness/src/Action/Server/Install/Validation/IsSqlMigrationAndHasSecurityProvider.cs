/*
 * Blocks a SQL migration when the existing data source settings declare a security provider.
 * Non-migrations pass, and so do databases without settings.
 */
using SOLROTIA.Console.Common.Extensions;

namespace SOLROTIA.Console.Common.Business.Action.Server.Install.Validation
{
	internal class IsSqlMigrationAndHasSecurityProvider : BaseValidation
	{
		public IsSqlMigrationAndHasSecurityProvider(InstallConfiguration configuration) : base(configuration) { }

		public override bool Validate()
		{
			if (!Configuration.Arguments.IsSqlMigration) { return true; }

			// Configuration.DatabaseAdapter must already be set when this runs.
			var dataSourceSettings = Configuration.DatabaseAdapter.GetDataSourceSettings();
			if (dataSourceSettings != null && dataSourceSettings.HasSecurityProvider())
			{
				LogError("Security provider detected. Remove your security provider in order to migrate your current database to Daldevel Server.");
				return false;
			}

			return true;
		}
	}
}
