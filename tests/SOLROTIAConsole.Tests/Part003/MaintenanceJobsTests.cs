using Daldevel.RemoteDesktopManager;
using SOLROTIA.Console.Common.Business.Argument;
using SOLROTIA.Console.Common.Business.Database;
using SOLROTIA.Console.Common.Business.Database.Entities.Log;
using SOLROTIA.Console.Common.Business.Instance;
using SOLROTIA.Console.UI.Models;
using SOLROTIAConsole.Tests.Part002;
using Xunit;

namespace SOLROTIAConsole.Tests.Part003;

/// <summary>
/// The main window's maintenance jobs on an instance, through the command models as the window builds them.
/// </summary>
[Collection(HostStandInCollection.Name)]
public class MaintenanceJobsTests
{
    private readonly HostStandInCollection.Log log = new();

    [Fact]
    public void ActivateEncryptionAtRest_MarksTheInstanceEncrypted_AndExportsTheKeys()
    {
        using var package = new ProductPackage();
        Assert.True(package.Install(package.Arguments<InstallArguments>()), string.Join("; ", package.Log.Errors));
        // An install turns it on; a SQL Server migration leaves it off.
        var installed = new IISInstanceManager(log).GetInstance(package.InstallationPath);
        installed.AppSettings.DataAtRestIsEncrypted = false;
        installed.Save();
        var backup = Path.Combine(package.Root, "keys.bin");
        // As FrmActivateEncryptionAtRestConfirmation gives them, with the instance's folder and type.
        var arguments = new RegenerateKeysArguments { FilePath = backup, Password = "Backup-Secret1", SOLROTIAPath = package.InstallationPath, Quiet = true };

        Assert.True(new ActivateEncryptionAtRestCommand(arguments).ToConsoleAction(log).Execute(), string.Join("; ", log.Errors));

        Assert.True(new IISInstanceManager(log).GetInstance(package.InstallationPath).AppSettings.DataAtRestIsEncrypted);
        Assert.True(File.Exists(backup));
    }

    [Fact]
    public void RebuildIndexes_GoesThroughEachIndexOfTheDatabase()
    {
        using var instance = new IISSqliteInstance();
        var progress = new List<string>();
        var reporting = new Reporting(progress);
        var windowThread = SynchronizationContext.Current;
        SynchronizationContext.SetSynchronizationContext(new ReportAtOnce());

        try
        {
            Assert.True(new RebuildIndexesCommand(new DatabaseArguments { SOLROTIAPath = instance.InstallationPath }).Execute(reporting).Result, string.Join("; ", reporting.Errors));
        }
        finally
        {
            SynchronizationContext.SetSynchronizationContext(windowThread);
        }

        Assert.Contains("1 of 1 sqlite_autoindex_appsettings_1", progress);
    }

    [Fact]
    public void RemoveSecurityProvider_IsRefusedWhenNoneIsSet_BeforeAskingOrGoingOffline()
    {
        using var instance = new IISSqliteInstance();
        var asked = false;
        var command = new RemoveSecurityProviderCommand(new RemoveSecurityProviderArguments { SOLROTIAPath = instance.InstallationPath }) { Confirm = _ => asked = true };

        Assert.False(command.ToConsoleAction(log).Execute());

        Assert.False(asked);
        Assert.False(File.Exists(Path.Combine(instance.InstallationPath, "app_offline.htm")));
    }

    [Fact]
    public void ServerLogs_ReadTheInstancesLogMessages()
    {
        using var package = new ProductPackage();
        Assert.True(package.Install(package.Arguments<InstallArguments>()), string.Join("; ", package.Log.Errors));
        new SqliteDatabaseAdapter(new IISInstanceManager(log).GetInstance(package.InstallationPath).ConsoleConnectionString, log)
            .AddLogMessage("Backup", "Nightly backup done", LogMessageCategory.Startup, LogMessageType.Information);

        var logs = new ServerViewLogsCommand(new ViewLogsArguments { SOLROTIAPath = package.InstallationPath, Filter = new LogFilter() }).GetLogs(log);

        Assert.Contains(logs, message => message.Title == "Backup" && message.Message == "Nightly backup done");
    }

    /// <summary>
    /// The progress reports go to the thread that started the rebuild, as to the window's; here they run at once, so all
    /// of them are in when the rebuild ends.
    /// </summary>
    private sealed class ReportAtOnce : SynchronizationContext
    {
        public override void Post(SendOrPostCallback d, object state) => d(state);
    }

    /// <summary>
    /// The window's progress dialog logs each report it is given.
    /// </summary>
    private sealed class Reporting(List<string> messages) : SOLROTIA.Console.Common.Business.Helper.Log.ILogger
    {
        public List<string> Errors { get; } = new();

        public bool DebugMode { get; set; }

        public void LogError(Exception ex) => Errors.Add(ex.Message);

        public void LogError(string message) => Errors.Add(message);

        public void LogInfo(string message) => messages.Add(message);

        public void LogWarning(string message)
        {
        }
    }
}
