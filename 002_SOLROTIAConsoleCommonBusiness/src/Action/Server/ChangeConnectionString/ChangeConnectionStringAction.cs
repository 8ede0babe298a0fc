/*
 * Rewrites an instance's console, scheduler and vault connection strings from the master
 * connection parameters, optionally swapping in a component-specific user and password for each,
 * then saves them with one call. Execute checks that the strings are editable first, so a missing
 * or unreadable web.config raises an exception before any string is assigned.
 */
using System;
using System.Security;
using SOLROTIA.Console.Common.Business.Database;
using SOLROTIA.Console.Common.Business.Exceptions;
using SOLROTIA.Console.Common.Business.Helper.ConnectionStrings;

namespace SOLROTIA.Console.Common.Business.Action.Server.ChangeConnectionString
{
	public class ChangeConnectionStringAction : IConsoleAction
	{
		private readonly ChangeConnectionStringConfiguration configuration;

		public ChangeConnectionStringAction(ChangeConnectionStringConfiguration configuration)
		{
			this.configuration = configuration;
		}

		public bool Execute()
		{
			var instance = this.configuration.Instance;
			var connectionStringDataStore = ConnectionStringDataStoreFactory.Get(instance, configuration.Logger);
			if (!connectionStringDataStore.AreConnectionStringsEditable)
			{
				// The instance name joins the web site name and the web application name with no
				// separator between them.
				throw new SolrotiaException("Instance web.config is not available. Verify the file is there and accessible")
				{
					InstanceName = $"{instance.WebApp.WebSiteName}{instance.WebApp.WebApplicationName}"
				};
			}

			LogInfo("Modifying connection strings...");

			instance.Database.ConsoleConnectionString = this.BuildConnectionString(
				this.configuration.Arguments.ConsoleSpecificUsername,
				this.configuration.Arguments.ConsoleSpecificPassword);

			instance.Database.SchedulerConnectionString = this.BuildConnectionString(
				this.configuration.Arguments.SchedulerSpecificUserName,
				this.configuration.Arguments.SchedulerSpecificPassword);

			instance.Database.VaultConnectionString = this.BuildConnectionString(
				this.configuration.Arguments.VaultSpecificUsername,
				this.configuration.Arguments.VaultSpecificPassword);

			// Called once, after all three connection strings have been assigned.
			instance.SaveConnectionString();
			
			return true;
		}

		private string BuildConnectionString(string specificUsername, string specificPassword)
		{
			var defaultParams = this.configuration.MasterConnectionStringParameters;
			// A null argument keeps the UserId or Password already held by
			// MasterConnectionStringParameters; for example, a null scheduler username with a
			// given password changes only the password.
			defaultParams.UserId = specificUsername ?? defaultParams.UserId;
			defaultParams.Password = specificPassword ?? defaultParams.Password;
			return ConnectionStringFactory.BuildConnectionString(defaultParams);
		}

		private void LogInfo(string message)
		{
			this.configuration.Logger.LogInfo(message);
		}
	}
}
