using Daldevel.RemoteDesktopManager;
using SOLROTIA.Console.Common.Business.Argument;
using SOLROTIA.Console.Common.Business.Database;
using SOLROTIA.Console.Common.Business.Helper;
using SOLROTIA.Console.Common.Business.Instance;
using SOLROTIA.Console.Common.Business.SupportPackage;
using SOLROTIA.Console.UI.Models;
using SOLROTIAConsole.Tests.Part002;
using Xunit;

namespace SOLROTIAConsole.Tests.Part003;

/// <summary>
/// The main window's support package, built as FrmSupportPackage builds it for the current instance. The console's own
/// logs are in the user's data folder, so the test adds one there and removes it.
/// </summary>
[Collection(HostStandInCollection.Name)]
public class SupportPackageTests
{
    [Fact]
    public void SupportPackage_WithEveryProvider_HoldsEachProvidersFile()
    {
        using var package = new ProductPackage();
        Assert.True(package.Install(package.Arguments<InstallArguments>()), string.Join("; ", package.Log.Errors));
        var instance = new IISInstanceManager(package.Log).GetInstance(package.InstallationPath);
        instance.AppSettings.SchedulerLogPath = Directory.CreateDirectory(Path.Combine(package.Root, "scheduler-logs")).FullName;
        instance.Save();
        File.WriteAllText(Path.Combine(instance.AppSettings.SchedulerLogPath, "scheduler.log"), "started");
        File.WriteAllText(Path.Combine(package.InstallationPath, "App_Data", "SOLROTIA_Main.log"), "2024-01-01 10:00:00 INFO started");
        new SqliteDatabaseAdapter(instance.ConsoleConnectionString, package.Log).AddLogMessage("Backup", "done", LogMessageCategory.Startup, LogMessageType.Information);
        var consoleLogs = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Daldevel", "SOLROTIAConsole");
        var consoleLogsMade = !Directory.Exists(consoleLogs);
        var consoleLog = Path.Combine(Directory.CreateDirectory(consoleLogs).FullName, Path.GetFileName(package.Root) + ".log");
        File.WriteAllText(consoleLog, "started");
        EnvironnementHelper.IISCachedInfoReady = false;
        var builder = new SupportPackageBuilder(SupportPackageContext.FromInstanceSummary(Assert.Single(new ServerListCommand().GetInstanceSummaries())));
        var providers = ProviderRegistry.GetAllProviders().Select(registration => registration.Provider).ToList();
        providers.ForEach(builder.RegisterProvider);
        var path = Path.Combine(package.Root, "support.zip");

        try
        {
            Assert.True(builder.GenerateAsync(path, providers.Select(provider => provider.Id)).Result);
        }
        finally
        {
            File.Delete(consoleLog);
            if (consoleLogsMade)
            {
                Directory.Delete(consoleLogs);
            }
        }

        var unzipped = Path.Combine(package.Root, "support");
        Assert.True(ZipHelper.UnzipFile(path, unzipped, false));
        var files = Directory.GetFiles(unzipped, "*", SearchOption.AllDirectories).Select(file => file.Substring(unzipped.Length + 1)).ToList();
        var expected = new Dictionary<string, string>
        {
            ["console-logs"] = "ConsoleLogs/" + Path.GetFileName(consoleLog),
            ["database-information"] = "database-information/Database Information.txt",
            ["schema-export"] = "Database/schema.xml",
            ["installation-information"] = "installation-information/Installation Information.txt",
            ["server-logs"] = "Logs/server_logs.csv",
            ["main-logs"] = "MainLogs/logs/SOLROTIA_Main.log",
            ["scheduler-logs"] = "SchedulerLogs/scheduler.log",
            ["server-information"] = "server-information/Server Information.txt",
            ["sql-scan-diagnostics"] = "sql-scan-diagnostics/SQL Scan Diagnostics.txt",
        };
        Assert.Equal(expected.Keys.OrderBy(id => id), providers.Select(provider => provider.Id).OrderBy(id => id));
        Assert.Empty(expected.Values.Except(files));
    }
}
