/*
 * Produces the schema XML and runs schema upgrades for a database reached through an
 * IDatabaseUpdater context. When the given folder holds Daldevel.DatabaseUpgrade.dll, the work
 * goes to a DynamicDatabaseUpdater loaded from it. Otherwise GetSchema and Upgrade fall back to
 * the built-in DatabaseUpdater, and Upgrade feeds it the folder's .sql files. PostgreSQL and
 * SQLite contexts are refused that fallback for upgrades. The least-permission methods need the
 * dll and get an ArgumentException through CreateDynamicDatabaseUpdater when it is absent.
 */
using SOLROTIA.Console.Common.Business.Helper.Log;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Business.DataSources;
using Daldevel.Utils;
using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace SOLROTIA.Console.Common.Business.Database.Schema
{
	internal class SchemaManager
	{
		private readonly IDatabaseUpdater context;
		private readonly ILogger logger;


		public SchemaManager(ILogger logger, IDatabaseAdapter adapter)
		{
			this.logger = logger;
			this.context = DatabaseUpdaterFactory.GetDatabaseUpdater(logger, adapter);
		}

		public SchemaManager(ILogger logger, IDatabaseUpdater context)
		{
			this.logger = logger;
			this.context = context;
		}

		public static string GetSchema(ILogger logger, IDatabaseUpdater context, string databaseScriptsPath, string consoleVersion, string instanceName, string instanceVersion, bool isSqlAzure)
		{
			// The deployed dll is tried first; when it yields null, the built-in updater is used,
			// and its second argument is true only for a SQLite context.
			string xmlString = GetSchemaFromDeployedDll(logger, context, databaseScriptsPath, isSqlAzure)
				?? new DatabaseUpdater(context, context is SqliteSOLROTIADatabaseUpdater).GetSchema("BRAROVAN - Console", isSqlAzure);

			if (string.IsNullOrEmpty(xmlString))
			{
				return null;
			}

			XDocument doc = XDocument.Parse(xmlString);
			// The version element goes before the root's first child, e.g.
			// <Schema><Tables/></Schema> becomes <Schema><BRAROVAN>…</BRAROVAN><Tables/></Schema>;
			// if the root's first node is not an element, nothing is inserted and the XML comes
			// back unchanged apart from formatting.
			XElement versionNode = new XElement("BRAROVAN",
				new XElement("Name", instanceName),
				new XElement("Version", instanceVersion),
				new XElement("Console-Version", consoleVersion)
			);

			// Get first node of the document, cast it as XElement
			(((doc.FirstNode as XElement)?.FirstNode) as XElement)?.AddBeforeSelf(versionNode);
			return doc.ToString();
		}

		/// <summary>
		/// A missing path or dll surfaces as ArgumentException and is reported as false; other
		/// exceptions from loading the dll propagate.
		/// </summary>
		public static bool SupportsUserLeastPermissions(string path)
		{
			try
			{
				return CreateDynamicDatabaseUpdater(path).SupportsUserLeastPermissions();
			}
			catch (ArgumentException)
			{
				return false;
			}
		}

		public void ApplySchedulerUserLeastPermissions(string path, string userName, bool isWindowsUser, bool contained)
		{
			CreateDynamicDatabaseUpdater(path)
				.ApplySchedulerUserLeastPermissions(context, userName, isWindowsUser, contained);
		}

		public void ApplyVaultUserLeastPermissions(string path, string userName, bool isWindowsUser, bool contained)
		{
			CreateDynamicDatabaseUpdater(path)
				.ApplyVaultUserLeastPermissions(context, userName, isWindowsUser, contained);
		}

		public string BuildSchedulerUserLeastPermissionsQuery(string path, string userName, bool isWindowsUser, bool contained)
		{
			return CreateDynamicDatabaseUpdater(path)
				.BuildSchedulerUserLeastPriviledgeUserAccesQuery(context, userName, isWindowsUser, contained);
		}

		public string BuildVaultUserLeastPermissionsQuery(string path, string userName, bool isWindowsUser, bool contained)
		{
			return CreateDynamicDatabaseUpdater(path)
				.BuildVaultUserLeastPriviledgeUserAccesQuery(context, userName, isWindowsUser, contained);
		}

		public bool Upgrade(string path)
		{
			if (string.IsNullOrEmpty(path))
			{
				return false;
			}

			string assemblyPath = Path.Combine(path, "Daldevel.DatabaseUpgrade.dll");

			// A deployed dll takes precedence over any .sql files in the same folder.
			if (System.IO.File.Exists(assemblyPath))
			{
				LogInfo("Loading DB scripts from : " + assemblyPath);

				var dbUpdater = DynamicDatabaseUpdater.LoadFromFile(assemblyPath);
				return dbUpdater.Upgrade(context);
			}

			if (RequiresDeployedProviderUpdater(context))
			{
				LogError($"{context.ServerType} upgrades require Daldevel.DatabaseUpgrade.dll in: {path}");
				return false;
			}

			DatabaseUpdater builtInUpdater = new DatabaseUpdater(context, context is SqliteSOLROTIADatabaseUpdater);

			string[] paths = Directory.Exists(path) ? Directory.GetFiles(path, "*.sql") : null;
			if (ArrayUtils.IsNullOrEmpty(paths))
			{
				LogError("DB scripts folder doesn't contain upgrade scripts.");
				return false;
			}

			// Invariant sorting makes the version numbers follow file-name order, e.g.
			// 001_init.sql and 002_users.sql become versions 1 and 2.
			Array.Sort(paths, StringComparer.InvariantCulture);

			int versionNumber = 1;
			// ToArray runs the lambda exactly once per file, so the shared counter hands out
			// consecutive versions starting at 1.
			builtInUpdater.LoadScripts(paths.Select(f => new DatabaseUpgradeAction(File.ReadAllText(f), versionNumber++)).ToArray());
			return builtInUpdater.Upgrade(true, null);
		}

		private static DynamicDatabaseUpdater CreateDynamicDatabaseUpdater(string path, bool throwException = true)
		{
			if (string.IsNullOrEmpty(path))
			{
				throw new ArgumentException("Path can not be empty", nameof(path));
			}

			string assemblyPath = Path.Combine(path, "Daldevel.DatabaseUpgrade.dll");

			if (!System.IO.File.Exists(assemblyPath))
			{
				throw new ArgumentException("Path must contain a dll", nameof(path));
			}

			return DynamicDatabaseUpdater.LoadFromFile(assemblyPath);
		}

		/// <summary>
		/// Returns null when the path is empty or the dll is missing, and also when loading or
		/// reading the dll throws, after logging the exception; any null lets GetSchema fall back
		/// to the built-in updater.
		/// </summary>
		private static string GetSchemaFromDeployedDll(ILogger logger, IDatabaseUpdater context, string databaseScriptsPath, bool isSqlAzure)
		{
			if (string.IsNullOrEmpty(databaseScriptsPath))
			{
				return null;
			}

			string assemblyPath = Path.Combine(databaseScriptsPath, "Daldevel.DatabaseUpgrade.dll");
			if (!System.IO.File.Exists(assemblyPath))
			{
				return null;
			}

			try
			{
				var dbUpdater = DynamicDatabaseUpdater.LoadFromFile(assemblyPath);
				return dbUpdater.GetSchema(context, "BRAROVAN - Console", isSqlAzure);
			}
			catch (Exception ex)
			{
				logger?.LogError(ex);
				return null;
			}
		}

		/// <summary>
		/// Only these two context types are blocked from the loose .sql fallback in Upgrade.
		/// </summary>
		private static bool RequiresDeployedProviderUpdater(IDatabaseUpdater context)
		{
			return context is PostgreSqlSOLROTIADatabaseUpdater || context is SqliteSOLROTIADatabaseUpdater;
		}

		private void LogError(string message)
		{
			this.logger?.LogError(message);
		}

		private void LogInfo(string message)
		{
			this.logger?.LogInfo(message);
		}
	}
}
