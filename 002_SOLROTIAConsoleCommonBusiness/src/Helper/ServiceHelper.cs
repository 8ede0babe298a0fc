/*
 * Installs, removes, starts, stops and inspects one Windows service named in the constructor. Its
 * state comes from a ServiceInfo snapshot that RefreshServiceInfo reads through the SCM and WMI.
 * The constructor, Register and Unregister refresh that snapshot, while Start and Stop only set
 * its running flag from their own results. State properties read the snapshot, so they can lag
 * behind outside changes until the next refresh. Static helpers decide whether a config-encryption
 * prompt is needed and poll the SCM until a deleted service is gone.
 */
using System;
using System.Collections.Specialized;
using System.Configuration.Install;
using System.Diagnostics;
using System.Linq;
using System.Management;
using System.Text.RegularExpressions;
using System.ServiceProcess;
using System.Threading;
using SOLROTIA.Common.Manager;
using SOLROTIA.Console.Common.Business.Helper.Log;
using SOLROTIA.Console.Common.Business.Manager;
using SOLROTIA.Console.Common.Services.ServiceLocator;
using SOLROTIA.Console.Common.Utils;
using Daldevel.Utils;
using Daldevel.RemoteDesktopManager.Properties;

namespace SOLROTIA.Console.Common.Business.Helper;

public class ServiceHelper
{
    /// <summary>
    /// Snapshot that RefreshServiceInfo replaces; every state property reads from it.
    /// </summary>
    private ServiceInfo info;

    public ServiceHelper(string name)
    {
        Name = name;
        // Reads the service state at once, so constructing an instance queries the SCM and WMI.
        RefreshServiceInfo();
    }

    public string ApplicationPath => Info.ApplicationPath;

    public string DisplayName => Info.DisplayName;

    public string ExePath => Info.ExePath;

    public bool IsRegistered => Info.IsRegistered;

    public bool IsRunning => Info.IsRunning;

    public string Name { get; }

    public ServiceAccount ServiceAccount
    {
        get
        {
            // A string switch matches exactly and with case. Only the listed spellings map to
            // built-in accounts; any other name, including null for an unregistered service, gives
            // ServiceAccount.User.
            switch (UserName)
            {
                case "NT AUTHORITY\\LocalService":
                case "NT AUTHORITY\\LOCAL SERVICE":
                    return ServiceAccount.LocalService;

                case "NT AUTHORITY\\NetworkService":
                case "NT AUTHORITY\\NETWORK SERVICE":
                    return ServiceAccount.NetworkService;

                case "LocalSystem":
                case "NT AUTHORITY\\SYSTEM":
                    return ServiceAccount.LocalSystem;

                default:
                    return ServiceAccount.User;
            }
        }
    }

    public string UserName => Info.Username;

    private ServiceInfo Info => info;

    public static bool IsEncryptionConfirmationRequired(bool isNetCore, bool isConfigEncrypted, ServiceAccount serviceAccount, out string message)
    {
        // The message is formatted on every call, even when the method returns false.
        message = string.Format(MsgResources.TheServiceAccountYouHaveSelectedXCannotDecryptTheConfigurationFileWouldYouLikeToDisableTheConfigurationFileEncryption, serviceAccount);
        // True only for a version that is not .NET Core, with an encrypted config, under
        // LocalService or NetworkService; LocalSystem and User accounts never need the prompt.
        return !isNetCore
            && isConfigEncrypted
            && (serviceAccount == ServiceAccount.LocalService || serviceAccount == ServiceAccount.NetworkService);
    }

    public static bool IsEncryptionConfirmationRequired(string version, bool isConfigEncrypted, ServiceAccount serviceAccount, out string message)
    {
        return IsEncryptionConfirmationRequired(VersionHelper.IsNetCore(version), isConfigEncrypted, serviceAccount, out message);
    }

    public static bool IsEncryptionConfirmationRequired(System.Version version, bool isConfigEncrypted, ServiceAccount serviceAccount, out string message)
    {
        // The version is turned into text and then classified the same way as in the string
        // overload.
        return IsEncryptionConfirmationRequired(VersionHelper.IsNetCore(version.ToString()), isConfigEncrypted, serviceAccount, out message);
    }

    /// <summary>
    /// Wait for a service to be completely deleted from the SCM.
    /// After a service is marked for deletion, it stays in the SCM until all handles are closed.
    /// This method waits until the service is actually gone.
    /// </summary>
    /// <param name="serviceName">The name of the service to wait for deletion</param>
    /// <param name="timeoutMs">Maximum time to wait in milliseconds (default: 15000)</param>
    /// <returns>True if the service was deleted, false if timeout was reached</returns>
    public static bool WaitForServiceDeletion(string serviceName, int timeoutMs = 15000)
    {
        var logger = LogManager.GetLogger(nameof(ServiceHelper));
        logger.LogInfo($"Waiting up to {timeoutMs}ms for service '{serviceName}' to be removed from SCM...");
        
        var stopwatch = Stopwatch.StartNew();
        // Polls every 500 ms, so the 15000 ms default allows about 30 checks. ExistsInScm reports
        // any error as not found, so an SCM error also ends the wait with true.
        while (stopwatch.ElapsedMilliseconds < timeoutMs)
        {
            if (!ExistsInScm(serviceName))
            {
                logger.LogInfo($"Service '{serviceName}' has been fully removed from SCM (waited {stopwatch.ElapsedMilliseconds}ms)");
                return true;
            }
            
            Thread.Sleep(500);
        }
        
        logger.LogWarning($"Service '{serviceName}' is still present in SCM after {timeoutMs}ms (may be marked for deletion)");
        return false;
    }

    public ServiceStartMode GetServiceStartMode()
    {
        // Read live through the service registry rather than from the snapshot.
        return ServiceRegistry.SystemService.ServiceStartMode(Name);
    }

    public void RefreshServiceInfo()
    {
        info = GetServiceInfo();
    }

    public void Register(string displayName, string description, string exePath, ServiceAccount serviceAccount, string userName = null, string userPassword = null)
    {
        // The process installer sets the account the service runs under and becomes the Parent of
        // the service installer below.
        using (var serviceProcessInstaller = new ServiceProcessInstaller())
        {
            serviceProcessInstaller.Account = serviceAccount;
            if (serviceAccount == ServiceAccount.User)
            {
                // Name and password are set only for a User account. The name goes through
                // WindowsUserResolver first. A null or empty name, or a blank password, is left
                // unset.
                if (!string.IsNullOrEmpty(userName))
                {
                    serviceProcessInstaller.Username = Business.Action.Server.Database.LeastPermissions.WindowsUserResolver.GetUserName(serviceAccount, userName);
                }

                if (!string.IsNullOrWhiteSpace(userPassword))
                {
                    serviceProcessInstaller.Password = userPassword;
                }
            }

            // The install context gets an sc create line as its argument, and the service is set
            // to start automatically.
            using (var serviceInstaller = new ServiceInstaller
            {
                Context = new InstallContext(string.Empty, new[] { $"sc create {Name} binPath=\"{exePath}\"" }),
                DisplayName = displayName,
                Description = description,
                ServiceName = Name,
                StartType = System.ServiceProcess.ServiceStartMode.Automatic,
                Parent = serviceProcessInstaller
            })
            {
                // ServiceInstaller takes the service binary from the assemblyPath context
                // parameter.
                serviceInstaller.Context.Parameters["assemblyPath"] = exePath;
                var state = new ListDictionary();
                serviceInstaller.Install(state);
            }
        }

        // After install, the binary path is set once more through WindowsServiceManager. The
        // snapshot is then refreshed so that IsRegistered and the paths describe the new service.
        WindowsServiceManager.SetBinaryPath(Name, exePath);

        RefreshServiceInfo();
    }

    public bool SetStartMode(ServiceStartMode startMode)
    {
        return ServiceRegistry.SystemService.SetServiceStartMode(Name, startMode);
    }

    public bool Start()
    {
        // The snapshot's running flag takes the start call's result instead of being read again.
        return Info.IsRunning = ServiceRegistry.SystemService.StartService(Name);
    }

    /// <summary>
    /// The cached running flag takes the opposite of the call's result and is not re-read from
    /// the SCM.
    /// </summary>
    public bool Stop(int timeoutMilliseconds = 30000)
    {
        var stopped = ServiceRegistry.SystemService.StopService(Name, timeoutMilliseconds);
        Info.IsRunning = !stopped;
        return stopped;
    }

    /// <summary>
    /// Stop the service and verify that its process has exited.
    /// This is more reliable than just stopping the service, especially before upgrades.
    /// </summary>
    /// <param name="timeout">Maximum time to wait for process exit in milliseconds (default: 30000ms = 30s)</param>
    /// <returns>True if service was stopped and process exited, false otherwise</returns>
    public bool StopAndVerifyProcessExit(int timeout = 30000)
    {
        var logger = LogManager.GetLogger(nameof(ServiceHelper));
        
        // Both checks read the snapshot, so a service started or stopped elsewhere since the last
        // refresh is judged by its old state.
        if (!IsRegistered)
        {
            logger.LogWarning($"Service '{Name}' is not registered, cannot stop");
            return false;
        }

        if (!IsRunning)
        {
            logger.LogInfo($"Service '{Name}' is already stopped");
            return true;
        }

        try
        {
            // Get the process ID before stopping
            var processId = GetServiceProcessId();
            
            if (processId.HasValue)
            {
                logger.LogInfo($"Service '{Name}' is running with PID {processId.Value}");
            }
            else
            {
                logger.LogWarning($"Could not get process ID for service '{Name}', will stop service without process verification");
            }

            // Stop the service
            logger.LogInfo($"Stopping service '{Name}'...");
            // Stop uses its own 30-second default, separate from timeout, so the whole call can
            // wait for up to both periods.
            if (!Stop())
            {
                logger.LogError($"Failed to stop service '{Name}'");
                return false;
            }

            logger.LogInfo($"Service '{Name}' stop command issued successfully");

            // If we have a process ID, verify it exits
            if (processId.HasValue)
            {
                logger.LogInfo($"Waiting up to {timeout}ms for process {processId.Value} to exit...");
                // If the exit wait fails or times out, the method returns false even though the
                // service reports stopped.
                if (ProcessTerminator.WaitForProcessExitById(processId.Value, timeout))
                {
                    logger.LogInfo($"Process {processId.Value} for service '{Name}' has exited");
                    return true;
                }
                else
                {
                    logger.LogWarning($"Service '{Name}' reports stopped, but process {processId.Value} is still running after {timeout}ms");
                    return false;
                }
            }
            else
            {
                logger.LogInfo($"Service '{Name}' stopped (process verification skipped)");
                return true;
            }
        }
        catch (Exception ex)
        {
            // Any exception in the sequence is logged and reported as false.
            logger.LogError($"Error stopping and verifying service '{Name}': {ex.Message}");
            return false;
        }
    }

    public void Unregister()
    {
        // Uninstalls by service name with no context arguments, then refreshes the snapshot.
        var serviceInstaller = new ServiceInstaller();

        var installContext = new InstallContext(string.Empty, null);
        serviceInstaller.Context = installContext;
        serviceInstaller.ServiceName = Name;
        serviceInstaller.Uninstall(null);

        RefreshServiceInfo();
    }

    private static bool ExistsInScm(string serviceName)
    {
        try
        {
            // A missing service makes Status throw InvalidOperationException, which is read as not
            // present. Any other exception is logged and also read as not present.
            using (var controller = new ServiceController(serviceName))
            {
                // Accessing Status will throw if the service doesn't exist
                _ = controller.Status;
                return true;
            }
        }
        catch (InvalidOperationException)
        {
            return false;
        }
        catch (Exception ex)
        {
            LogManager.GetLogger(nameof(ServiceHelper)).LogWarning($"Error checking if service '{serviceName}' exists in SCM: {ex.Message}");
            return false;
        }
    }

    private ServiceInfo GetServiceInfo()
    {
        // A service that is not in the SCM gets an empty snapshot: not registered, not running,
        // and null paths and names.
        if (!ExistsInScm(Name))
        {
            return new ServiceInfo();
        }

        // Backslashes and single quotes are escaped for the WQL string literal, so a'b becomes
        // a\'b.
        var escapedName = Name.Replace("\\", "\\\\").Replace("'", "\\'");

        using (var searcher = new ManagementObjectSearcher(new SelectQuery("select name, startname, started, PathName, DisplayName from Win32_Service where name = '" + escapedName + "'")))
        {
            var serviceCollection = searcher.Get();
            var service = serviceCollection.OfType<ManagementObject>().FirstOrDefault();
            // Surrounding quotes are trimmed from PathName, so a quoted "C:\App\svc.exe" becomes
            // C:\App\svc.exe and ApplicationPath becomes C:\App.
            var exePath = ((string)service?["PathName"])?.TrimStart('"').TrimEnd('"');

            var applicationPath = string.Empty;
            if (!exePath.IsNullOrEmpty())
            {
                // The directory is the text before the last directory separator. A path with no
                // separator would make Substring throw.
                applicationPath = exePath.Substring(0, exePath.LastIndexOf(Path.DirectorySeparatorChar));
            }

            // IsRegistered is true only when WMI returned a row. A missing row or a null started
            // value leaves IsRunning false.
            return new ServiceInfo
            {
                ExePath = exePath,
                ApplicationPath = applicationPath,
                Username = (string)service?["startname"],
                IsRunning = (bool?)(service?["started"] ?? false) ?? false,
                IsRegistered = service != null,
                DisplayName = (string)service?["DisplayName"]
            };
        }
    }

    /// <summary>
    /// Gets the process ID of the service using WMI.
    /// </summary>
    /// <returns>The process ID, or null if not available</returns>
    private int? GetServiceProcessId()
    {
        try
        {
            // Names are limited to letters, digits, underscore, hyphen, dot and space; any other
            // name returns null without a query.
            if (!Regex.IsMatch(Name, @"^[a-zA-Z0-9_\-\. ]+$"))
            {
                LogManager.GetLogger(nameof(ServiceHelper)).LogWarning($"Service name '{Name}' contains invalid characters for WMI query");
                return null;
            }

            var safeServiceName = Name.Replace("'", "''");

            using (var searcher = new ManagementObjectSearcher(
                new SelectQuery($"select ProcessId from Win32_Service where Name = '{safeServiceName}'")))
            {
                var serviceCollection = searcher.Get();
                using var service = serviceCollection.OfType<ManagementObject>().FirstOrDefault();

                if (service != null)
                {
                    // WMI supplies ProcessId as a boxed uint, so it is unboxed as uint before the
                    // cast to int; a direct unbox to int would throw.
                    return (int)(uint)service["ProcessId"];
                }

                return null;
            }
        }
        catch (Exception ex)
        {
            // A null result here makes StopAndVerifyProcessExit stop the service without waiting
            // for its process to exit.
            LogManager.GetLogger(nameof(ServiceHelper)).LogWarning($"Error getting process ID for service '{Name}': {ex.Message}");
            return null;
        }
    }

    /// <summary>
    /// Cached service state. Start and Stop write IsRunning directly; the other fields change only
    /// when RefreshServiceInfo replaces the object.
    /// </summary>
    private class ServiceInfo
    {
        public string ApplicationPath { get; set; }

        public string DisplayName { get; set; }

        public string ExePath { get; set; }

        public bool IsRegistered { get; set; }

        public bool IsRunning { get; set; }

        public string Username { get; set; }
    }
}
