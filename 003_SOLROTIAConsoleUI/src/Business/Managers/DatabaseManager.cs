/*
 * Gives the UI one entry point for database work on a given set of connection parameters.
 * Read-only queries build a fresh adapter through ConnectionStringFactory and
 * DatabaseAdapterFactory on each call, so no adapter is kept between calls. Create, update and
 * schema-save operations wrap a command in a console action and return its Execute result. The
 * injected logger goes to both paths.
 */
using System;
using System.Collections.Generic;
using SOLROTIA.Console.Common.Business;
using SOLROTIA.Console.Common.Business.Database;
using SOLROTIA.Console.Common.Business.Helper.Log;
using SOLROTIA.Console.UI.Business.Models;
using SOLROTIA.Console.UI.Models;
using DatabaseArguments = SOLROTIA.Console.Common.Business.Argument.DatabaseArguments;

namespace SOLROTIA.Console.UI.Business.Managers
{
	public class DatabaseManager
	{
		private readonly ILogger logger;

		public DatabaseManager(ILogger logger)
		{
			// A logger is required because every adapter and command created here receives it.
			this.logger = logger ?? throw new ArgumentNullException(nameof(logger));
		}

		public bool Contained(ConnectionStringParameters parameters)
		{
			var adapter = CreateAdapter(parameters);
			return adapter.Contained;
		}

		public bool CreateDatabase(ConnectionStringParameters parameters, string solrotiaPath)
		{
			var command = new CreateDatabaseCommand(new DatabaseArguments
			{
				ConnectionStringParameters = parameters,
				SOLROTIAPath = solrotiaPath
			});

			return command.ToConsoleAction(logger).Execute();
		}

		public IEnumerable<Database> GetDatabases(ConnectionStringParameters parameters)
		{
			// MongoDB and PostgreSQL return an empty list without connecting. Every other engine
			// lists databases through SqlDatabaseAdapter, which builds its own connection string
			// rather than using ConnectionStringFactory.
			switch (parameters.Engine)
			{
				case DatabaseEngine.MongoDB:
				case DatabaseEngine.PostgreSQL:
					return Array.Empty<Database>();
			}
			
			var connectionString = SqlDatabaseAdapter.GetConnectionString(parameters);
			return new SqlDatabaseAdapter(connectionString, logger).GetDatabases();
		}

		public int GetDatabaseVersion(ConnectionStringParameters parameters)
		{
			var adapter = CreateAdapter(parameters);
			return adapter.GetDatabaseVersion();
		}

		public SolrotiaDatabaseInformation GetSolrotiaDatabaseInformation(ConnectionStringParameters parameters)
		{
			var adapter = CreateAdapter(parameters);
			
			var databaseInformation = new SolrotiaDatabaseInformation
			{
				DatabaseExists = adapter.DatabaseExists(),
			};

			// Each flag depends on the ones before it, and the && and || operators short-circuit,
			// so later adapter calls happen only when needed. If the database does not exist, only
			// TestServerConnection is called, IsSolrotiaDatabase, ContainsEncryptedData and
			// HasAppSettings end false, and DatabaseVersion is 0. If it exists, credentials count
			// as valid without a server test.
			databaseInformation.CredentialsAreValid = databaseInformation.DatabaseExists || adapter.TestServerConnection();
			databaseInformation.IsSolrotiaDatabase = databaseInformation.DatabaseExists && adapter.HasVersionNumber();
			// ContainsEncryptedData and HasAppSettings both come from HasAppSettings, but the
			// first also needs a version number. A database with app settings and no version
			// therefore has only HasAppSettings true.
			databaseInformation.ContainsEncryptedData = databaseInformation.IsSolrotiaDatabase && adapter.HasAppSettings();
			databaseInformation.DatabaseVersion = databaseInformation.IsSolrotiaDatabase ? adapter.GetDatabaseVersion() : 0;
			databaseInformation.HasAppSettings = databaseInformation.DatabaseExists && adapter.HasAppSettings();

			return databaseInformation;
		}

		public IEnumerable<ServerInstance> GetServerInstances()
		{
			return SqlDatabaseAdapter.GetServerInstances();
		}

		public bool SaveSchema(ConnectionStringParameters connectionStringParameters, string fileName, string instanceId)
		{
			// The instanceId argument is passed in the SOLROTIAPath field.
			var command = new SaveDatabaseSchemaCommand(new Common.Business.Argument.SaveSchemaArguments
			{
				ConnectionStringParameters = connectionStringParameters,
				FileName = fileName,
				SOLROTIAPath = instanceId
			});

			return command.ToConsoleAction(logger).Execute();
		}

		public bool TestDatabaseConnection(ConnectionStringParameters parameters)
		{
			var adapter = CreateAdapter(parameters);
			return adapter.TestConnection();
		}

		public bool TestServerConnection(ConnectionStringParameters parameters)
		{
			var adapter = CreateAdapter(parameters);
			return adapter.TestServerConnection();
		}

		public bool UpdateDatabase(ConnectionStringParameters parameters, string installationPath, Common.Business.Instance.Enums.InstanceType instanceType)
		{
			var command = new UpdateDatabaseCommand(new DatabaseArguments
			{
				ConnectionStringParameters = parameters,
				SOLROTIAPath = installationPath,
				InstanceType = instanceType
			});

			return command.ToConsoleAction(logger).Execute();
		}

		private IDatabaseAdapter CreateAdapter(ConnectionStringParameters parameters)
		{
			var connectionString = ConnectionStringFactory.BuildConnectionString(parameters);
			return DatabaseAdapterFactory.GetDatabaseAdapter(connectionString, logger);
		}
	}
}
