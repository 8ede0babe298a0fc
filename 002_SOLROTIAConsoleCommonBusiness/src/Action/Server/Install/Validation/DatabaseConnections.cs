/*
 * Checks the database connection arguments, then probes each configured connection. It records on
 * the shared configuration whether the target database exists, has a version number and has
 * application settings. The existence probes use the main connection's adapter, or the console one
 * when no main username is given. Install steps read these flags later to skip setup on existing
 * versioned databases, so this validation must run before them.
 */
using SOLROTIA.Console.Common.Business.Database;
using SOLROTIA.Console.Common.Extensions;
using System;

namespace SOLROTIA.Console.Common.Business.Action.Server.Install.Validation
{
	internal class DatabaseConnections : BaseValidation
	{
		public DatabaseConnections(InstallConfiguration configuration) : base(configuration) { }

		public override bool Validate()
		{
			if (!ValidateArguments()) { return false; }
			(bool isValid, var dbA) = ValidateCredentials();
			if (!isValid || dbA == null) { return false; }

			Configuration.ExistingDatabase = dbA.DatabaseExists();
			// Version and app settings are only probed when the database exists. Otherwise those
			// two flags are left unchanged.
			if (Configuration.ExistingDatabase)
			{
				Configuration.ExistingDatabaseHasVersionNumber = dbA.HasVersionNumber();
				Configuration.ExistingDatabaseHasAppSettings = dbA.HasAppSettings();
				if (Configuration.ExistingDatabaseHasAppSettings)
				{
					// When app settings exist, the user must confirm installing over encrypted
					// data, and declining fails validation.
					if (!ConfirmInstallOnExistingDatabase()) { return false; }
				}
			}

			return true;
		}

		private bool ConfirmInstallOnExistingDatabase()
		{
			return Configuration.Confirm("The Daldevel Server instance you have targeted contains encrypted data." + Environment.NewLine +
				"Are you sur you want to proceed with the installation ?");
		}

		/// <summary>
		/// A blank username means that connection is not configured. It counts as valid but yields
		/// no adapter.
		/// </summary>
		private (bool isValid, IDatabaseAdapter databaseAdapter) EnsureCredentialsAreValid(string userName, string password)
		{
			if (string.IsNullOrWhiteSpace(userName)) { return (true, null); }
			return ValidateCredentials(userName, password);
		}

		private ConnectionStringParameters GetConnectionStringParameters(string username = null, string password = null)
		{
			return ConnectionStringFactory.CreateConnectionStringParameters(Arguments, username, password);
		}

		private bool ValidateArguments()
		{
			// SQLite needs only a file path that normalizes to an absolute local path; host, name
			// and credential checks are skipped. The normalized path replaces the argument for
			// later use.
			if (Arguments.DatabaseType == DatabaseEngine.Sqlite)
			{
				if (!SqliteClient.TryNormalizeFilePath(Arguments.DatabaseFile, out var databaseFile))
				{
					LogError("SQLite database file must be an absolute local file path.");
					return false;
				}

				Arguments.DatabaseFile = databaseFile;
				return true;
			}

			if (string.IsNullOrWhiteSpace(Arguments.DatabaseHost))
			{
				LogError("Database host server cannot be empty.");
				return false;
			}

			if (!ValidateIntegratedSecurityOrUsernamePassword()) { return false; }
			if (string.IsNullOrWhiteSpace(Arguments.DatabaseName))
			{
				LogError("Database name cannot be empty.");
				return false;
			}
			return true;
		}

		/// <summary>
		/// Integrated security and SQLite open one adapter without credentials. Otherwise the main,
		/// console, vault and scheduler credential sets are tested in that order, and the first
		/// failure stops validation with its own message.
		/// </summary>
		private (bool isValid, IDatabaseAdapter databaseAdapter) ValidateCredentials()
		{
			if (Arguments.DatabaseType == DatabaseEngine.Sqlite)
			{
				return ValidateCredentials(null, null);
			}

			if (Arguments.DatabaseIntegratedSecurity) { return ValidateCredentials(null, null); }

			(bool isValid, var dbA) = EnsureCredentialsAreValid(Arguments.DatabaseUserName, Arguments.DatabasePassword);
			if (!isValid)
			{
				LogError("Invalid credentials for database connection.");
				return (false, null);
			}

			var dbAdapter = dbA;

			(isValid, var dbAConsole) = EnsureCredentialsAreValid(Arguments.ConsoleDatabaseUsername, Arguments.ConsoleDatabasePassword);
			if (!isValid)
			{
				LogError("Invalid credentials for database console connection.");
				return (false, null);
			}
			// With no main username the console adapter is returned instead. The vault and
			// scheduler adapters are only tested, then discarded.
			if (dbAdapter == null) { dbAdapter = dbAConsole; }

			(isValid, _) = EnsureCredentialsAreValid(Arguments.VaultDatabaseUsername, Arguments.VaultDatabasePassword);
			if (!isValid)
			{
				LogError("Invalid credentials for database vault connection.");
				return (false, null);
			}

			(isValid, _) = EnsureCredentialsAreValid(Arguments.SchedulerDatabaseUsername, Arguments.SchedulerDatabasePassword);
			if (!isValid)
			{
				LogError("Invalid credentials for database scheduler connection.");
				return (false, null);
			}

			return (true, dbAdapter);
		}

		/// <summary>
		/// A connection is valid if the database exists or, failing that, the server can be
		/// reached. A database not yet created therefore passes.
		/// </summary>
		private (bool isValid, IDatabaseAdapter databaseAdapter) ValidateCredentials(string username, string password)
		{
			var databaseAdapter = DatabaseAdapterFactory.GetDatabaseAdapter(ConnectionStringFactory
				.BuildConnectionString(GetConnectionStringParameters(username,  password)), Logger);
			return (databaseAdapter.DatabaseExists() || databaseAdapter.TestServerConnection(), databaseAdapter);
		}

		/// <summary>
		/// Credentials may be given once for the main connection or separately per connection. With
		/// no main username, console and vault usernames are required, plus the scheduler one when
		/// the scheduler is installed. The same rule applies to passwords.
		/// </summary>
		private bool ValidateIntegratedSecurityOrUsernamePassword()
		{
			if (Arguments.DatabaseIntegratedSecurity) { return true; }

			if (string.IsNullOrWhiteSpace(Arguments.DatabaseUserName))
			{
				if (string.IsNullOrEmpty(Arguments.ConsoleDatabaseUsername)
					|| string.IsNullOrEmpty(Arguments.VaultDatabaseUsername)
					|| (Arguments.InstallScheduler && string.IsNullOrEmpty(Arguments.SchedulerDatabaseUsername))
					)
				{
					LogError("Database username cannot be empty.");
					return false;
				}
			}

			if (string.IsNullOrWhiteSpace(Arguments.DatabasePassword))
			{
				if (string.IsNullOrEmpty(Arguments.ConsoleDatabasePassword)
					|| string.IsNullOrEmpty(Arguments.VaultDatabasePassword)
					|| (Arguments.InstallScheduler && string.IsNullOrEmpty(Arguments.SchedulerDatabasePassword))
					)
				{
					LogError("Database password cannot be empty.");
					return false;
				}
			}

			// Any connection given its own username must also have its own password.
			if (!string.IsNullOrEmpty(Arguments.ConsoleDatabaseUsername) && string.IsNullOrEmpty(Arguments.ConsoleDatabasePassword))
			{
				LogError("Database console password cannot be empty.");
				return false;
			}
			if (!string.IsNullOrEmpty(Arguments.VaultDatabaseUsername) && string.IsNullOrEmpty(Arguments.VaultDatabasePassword))
			{
				LogError("Database vault password cannot be empty.");
				return false;
			}
			if (!string.IsNullOrEmpty(Arguments.SchedulerDatabaseUsername) && string.IsNullOrEmpty(Arguments.SchedulerDatabasePassword))
			{
				LogError("Database scheduler password cannot be empty.");
				return false;
			}

			return true;
		}
	}
}
