using System.CodeDom.Compiler;
using System.IO.Compression;
using System.ServiceProcess;
using Daldevel.RemoteDesktopManager.Business.DataSources;
using Microsoft.Data.Sqlite;
using Microsoft.Web.Administration;
using SOLROTIA.Console.Common.Business;
using SOLROTIA.Console.Common.Business.Action.Server.Install;
using SOLROTIA.Console.Common.Business.Argument;
using SOLROTIA.Console.Common.Business.Helper;
using SOLROTIA.Console.Common.Business.Manager;
using SOLROTIA.Console.Common.Business.PreInstallCheck;
using SOLROTIA.Console.Windows;
using Xunit;

namespace SOLROTIAConsole.Tests.Part002;

/// <summary>
/// A product package as the README describes it, made here: Daldevel.Server.dll, appsettings.json, a web.config and
/// DBScripts/Daldevel.DatabaseUpgrade.dll, whose updater makes the tables 002's SQLite adapter uses and sets the schema
/// version; and the install of it on SQLite, run as the install command runs it, in a scratch folder and IIS store.
/// </summary>
public sealed class ProductPackage : IDisposable
{
    public const int SchemaVersion = 3;

    private const string Schema = @"
CREATE TABLE IF NOT EXISTS databaseinfo (databaseversion INTEGER NOT NULL DEFAULT 0, settings TEXT, consoleinfo TEXT, licenses TEXT,
    datasourcesettingmodifiedloggedusername TEXT, datasourcesettingmodifiedusername TEXT, connectioncacheid TEXT, intelligentcacheid TEXT);
INSERT INTO databaseinfo (databaseversion) SELECT 0 WHERE NOT EXISTS (SELECT 1 FROM databaseinfo);
CREATE TABLE IF NOT EXISTS appsettings (name TEXT PRIMARY KEY, value TEXT, encrypt INTEGER NOT NULL DEFAULT 0, creationdate TEXT,
    createdbyusername TEXT, createdbyloggedusername TEXT, modifieddate TEXT, modifiedusername TEXT, modifiedloggedusername TEXT);
CREATE TABLE IF NOT EXISTS useraccount (id TEXT PRIMARY KEY, fullname TEXT, istemplate INTEGER, email TEXT, data TEXT, password TEXT,
    passwordformat INTEGER, creationdate TEXT, createdbyusername TEXT, createdbyloggedusername TEXT, modifieddate TEXT, modifiedusername TEXT,
    modifiedloggedusername TEXT, usermustchangepasswordatnextlogon INTEGER, usersettings TEXT, connectionoverrides TEXT,
    connectionoverridessafe TEXT, connectionoverridescacheid TEXT);
CREATE TABLE IF NOT EXISTS usersecurity (id TEXT PRIMARY KEY, name TEXT, usertype INTEGER, isadministrator INTEGER, isenabled INTEGER,
    canadd INTEGER, candelete INTEGER, canedit INTEGER, customsecurity TEXT, creationdate TEXT, createdbyusername TEXT,
    createdbyloggedusername TEXT, modifieddate TEXT, modifiedusername TEXT, modifiedloggedusername TEXT, authenticationtype INTEGER,
    hasaccessrdm INTEGER, hasaccessweb INTEGER, hasaccessweblogin INTEGER, hasaccesslauncher INTEGER, upn TEXT, loginemail TEXT, repositories TEXT);
CREATE TABLE IF NOT EXISTS userprofile (id TEXT PRIMARY KEY, userid TEXT, name TEXT, firstname TEXT, lastname TEXT, companyname TEXT,
    phone TEXT, fax TEXT, state TEXT, address TEXT, countrycode TEXT, countryname TEXT, gravataremail TEXT, creationdate TEXT, culture TEXT,
    workphone TEXT, cellphone TEXT, jobtitle TEXT, department TEXT);
CREATE TABLE IF NOT EXISTS logmessage (id INTEGER PRIMARY KEY AUTOINCREMENT, message TEXT, title TEXT, category INTEGER, messagetype INTEGER,
    username TEXT, creationdate TEXT DEFAULT (strftime('%Y-%m-%dT%H:%M:%fZ','now')));
CREATE TABLE IF NOT EXISTS repository (id TEXT PRIMARY KEY, name TEXT, repositorysettings TEXT);
CREATE TABLE IF NOT EXISTS connections (id TEXT PRIMARY KEY, repositoryid TEXT, data TEXT, connectiontype INTEGER, connectionsubtype TEXT);
CREATE TABLE IF NOT EXISTS domainconfiguration (id TEXT PRIMARY KEY, name TEXT, data TEXT);
CREATE TABLE IF NOT EXISTS loginhistory (id TEXT PRIMARY KEY, username TEXT, tokenexpirationdate TEXT);
CREATE TABLE IF NOT EXISTS services (id TEXT PRIMARY KEY, name TEXT, servicetype INTEGER, status INTEGER, healthchecked TEXT, message TEXT);
UPDATE databaseinfo SET databaseversion = 3;";

    // One library serves as both files: the server library, whose version the console reads, and the schema updater,
    // which the console finds by its type name and runs through its context.
    private const string Library = @"
[assembly: System.Reflection.AssemblyVersion(""2024.1.0.0"")]
[assembly: System.Reflection.AssemblyFileVersion(""2024.1.0.0"")]
namespace Daldevel.RemoteDesktopManager.Business.DataSources
{
    public class DatabaseUpdater
    {
        private readonly IDatabaseUpdater context;
        public DatabaseUpdater(IDatabaseUpdater context) { this.context = context; }
        public int UpgradeActionCount { get { return 1; } }
        public string GetSchema(string applicationName, bool isSqlAzure) { return Schema; }
        public bool Upgrade(bool silent, System.Action<string> log)
        {
            using (var connection = context.CreateDbConnection())
            {
                context.OpenConnection(connection);
                using (var transaction = connection.BeginTransaction())
                {
                    context.ExecuteScript(Schema, transaction);
                    transaction.Commit();
                }
            }
            return true;
        }
        private const string Schema = @""" + Schema + @""";
    }
}";

    public ProductPackage()
    {
        BrarovanConsoleServiceRegistry.Register();
        Environment.SetEnvironmentVariable(ServerManager.StoreVariable, Path.Combine(Root, "applicationHost.xml"));
        var content = Directory.CreateDirectory(Path.Combine(Root, "package", "DBScripts")).Parent.FullName;
        var compiled = new Microsoft.CSharp.CSharpCodeProvider().CompileAssemblyFromSource(
            new CompilerParameters(new[] { "System.dll", "System.Data.dll", typeof(IDatabaseUpdater).Assembly.Location }, Path.Combine(content, "DBScripts", "Daldevel.DatabaseUpgrade.dll")),
            Library);
        Assert.False(compiled.Errors.HasErrors, string.Join("; ", compiled.Errors.Cast<CompilerError>()));
        File.Copy(compiled.PathToAssembly, Path.Combine(content, "Daldevel.Server.dll"));
        File.WriteAllText(Path.Combine(content, "appsettings.json"), "{ \"ConnectionStrings\": {} }");
        File.WriteAllText(Path.Combine(content, "web.config"), "<configuration><system.webServer><security><access sslFlags=\"Ssl\" /></security></system.webServer></configuration>");
        ZipFile.CreateFromDirectory(content, Zip);
    }

    public string Root { get; } = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "solrotia-tests-" + Guid.NewGuid().ToString("N"))).FullName;

    public string Zip => Path.Combine(Root, "server.zip");

    public string InstallationPath => Path.Combine(Root, "server");

    public string DatabaseFile => Path.Combine(Root, "server.db");

    public HostStandInCollection.Log Log { get; } = new();

    /// <summary>
    /// The install command's arguments, as the README's install example gives them; a folder that does not exist yet is
    /// written with backslashes.
    /// </summary>
    public T Arguments<T>() where T : InstallArguments, new() => new()
    {
        AcceptEula = true,
        Quiet = true,
        SkipSignatureValidation = true,
        SourceZipPath = Zip,
        SOLROTIAPath = InstallationPath.Replace('/', '\\'),
        WebsiteName = "solrotia",
        WebApplicationName = "/",
        WebsiteProtocol = "http",
        WebsitePort = 8080,
        DatabaseType = DatabaseEngine.Sqlite,
        DatabaseFile = DatabaseFile,
        SOLROTIAServerName = "solrotia",
        AdministratorUsername = "admin",
        AdministratorPassword = "Admin-Secret1",
        AdministratorEmail = "admin@example.com",
        BackupEncryptionKeysPassword = "Keys-Secret1",
        CreateRecoveryKitPath = Path.Combine(Root, "kit"),
    };

    /// <summary>
    /// As InstallCommand and KestrelInstallCommand run it.
    /// </summary>
    public bool Install(InstallArguments arguments)
    {
        var kestrel = arguments is KestrelAdvancedInstallArguments;
        arguments.KestrelInstallation = kestrel;
        SqlExpressInstallHelper.ReplaceEmptyDatabaseInstallArgumentsWithDefault(arguments);
        var configuration = kestrel ? new KestrelInstallConfiguration((KestrelAdvancedInstallArguments)arguments, Log) : new InstallConfiguration(arguments, Log);
        configuration.Confirm = _ => true;
        configuration.PreInstallCheckContext = new PreInstallCheckContext { ShowCheckFailed = Log.LogError, ShowWarning = Log.LogWarning, ShowInformation = Log.LogInfo };
        return kestrel ? new KestrelInstallAction((KestrelInstallConfiguration)configuration).Execute() : new InstallAction(configuration).Execute();
    }

    public void Dispose()
    {
        // The services the install registered (the scheduler, a Kestrel server) point into the scratch folder.
        foreach (var service in ServiceController.GetServices().Select(s => s.ServiceName).Where(name => new ServiceHelper(name).ExePath?.StartsWith(Root) == true))
        {
            ServiceInstallerManager.Uninstall(service);
        }

        Environment.SetEnvironmentVariable(ServerManager.StoreVariable, null);
        SqliteConnection.ClearAllPools();
        Directory.Delete(Root, true);
    }
}
