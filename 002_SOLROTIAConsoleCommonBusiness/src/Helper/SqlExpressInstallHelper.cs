/*
 * Decides how SQL Server install arguments are filled: whether a local SQL Server Express must be
 * installed, which host string to use, and which default database name, login and generated
 * password apply. Both public entry points run the same chain. IsDatabaseOnLocalhost checks the
 * host against a lazily built static list of local names, and CheckIsSQLInstalledOnLocalhost
 * probes the registry, the services and a Windows-auth connection. Express is chosen only when the
 * host is local and no server is found; otherwise a bare local host is replaced by an instance
 * host read from the registry.
 */
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Managers;
using SOLROTIA.Console.Common.Business.Argument;
using System;
using System.Collections.Generic;
using Microsoft.Data.SqlClient;
using System.Linq;
using System.ServiceProcess;
using System.Net;
using Microsoft.Win32;

namespace SOLROTIA.Console.Common.Business.Helper;

public class SqlExpressInstallHelper
{
    /// <summary>
    /// Built once, on the first IsDatabaseOnLocalhost call, and kept for the process lifetime; null
    /// means not yet built.
    /// </summary>
    private static List<string> LocalhostSynonymsCache;

    private static string DefaultDatabaseName => "brarovan";
    private static string DefaultHost => Environment.MachineName + "\\SQLEXPRESS";
    private static string DefaultUsername => "sa";

    /// <summary>
    /// Using the default install flow, replace empty arguments with default database information depending on the database type and other database fields
    /// </summary>
    public static void ReplaceEmptyDatabaseInstallArgumentsWithDefault(InstallArguments installArguments)
    {
        // Only SQL Server arguments are touched; a null argument object or any other engine leaves
        // everything unchanged.
        if (installArguments == null ||
            installArguments.DatabaseType != DatabaseEngine.SqlServer)
        {
            return;
        }

        // An empty host is never treated as local here, so it never triggers an Express install.
        installArguments.InstallSqlExpress = IsDatabaseOnLocalhost(installArguments.DatabaseHost)
                                             && !CheckIsSQLInstalledOnLocalhost();

        if (installArguments.InstallSqlExpress)
        {
            installArguments.DatabaseHost = DefaultHost;
        }
        else if (IsLocalhostWithoutInstanceName(installArguments.DatabaseHost))
        {
            // Also reached for an empty or whitespace host, because IsLocalhostWithoutInstanceName
            // treats it as local, so an empty host becomes the registry instance host or
            // DefaultHost.
            installArguments.DatabaseHost = GetLocalSqlInstanceHost();
        }

        // Defaults fill only empty fields, and only when Express is installed; a name, login or
        // password the user supplied is kept.
        installArguments.DatabaseName = installArguments.InstallSqlExpress && string.IsNullOrEmpty(installArguments.DatabaseName) ? DefaultDatabaseName : installArguments.DatabaseName;
        installArguments.DatabaseUserName = installArguments.InstallSqlExpress && string.IsNullOrEmpty(installArguments.DatabaseUserName) ? DefaultUsername : installArguments.DatabaseUserName;
        installArguments.DatabasePassword = installArguments.InstallSqlExpress && string.IsNullOrEmpty(installArguments.DatabasePassword) ? GeneratePassword() : installArguments.DatabasePassword;
    }

    /// <summary>
    /// Set database install arguments depending on the database type and other database fields (for the Setup.exe execution)
    /// </summary>
    public static InstallArguments SetDatabaseInstallArguments(InstallArguments installArguments, bool isBasicInstall, string databaseHost,
        string databaseName, bool databaseIntegratedSecurity, string databaseUserName, string databasePassword)
    {
        // For other engines the caller's values are copied as given and integrated security is
        // forced off; on a basic install the existing database name is kept.
        if (installArguments.DatabaseType != DatabaseEngine.SqlServer)
        {
            installArguments.InstallSqlExpress = false;
            installArguments.DatabaseHost = databaseHost;
            installArguments.DatabaseName = isBasicInstall ? installArguments.DatabaseName : databaseName;
            installArguments.DatabaseIntegratedSecurity = false;
            installArguments.DatabaseUserName = databaseUserName;
            installArguments.DatabasePassword = databasePassword;
            return installArguments;
        }

        installArguments.InstallSqlExpress = (IsDatabaseOnLocalhost(databaseHost)) && !CheckIsSQLInstalledOnLocalhost();

        if (installArguments.InstallSqlExpress)
        {
            installArguments.DatabaseHost = DefaultHost;
        }
        else if (IsLocalhostWithoutInstanceName(databaseHost))
        {
            installArguments.DatabaseHost = GetLocalSqlInstanceHost();
        }
        else
        {
            // Remote hosts, and local hosts that already name an instance such as localhost\INST,
            // are kept as given.
            installArguments.DatabaseHost = databaseHost;
        }

        if (!isBasicInstall)
        {
            // On a basic install the database name is left alone; otherwise Express always gets
            // DefaultDatabaseName, even if databaseName was supplied.
            installArguments.DatabaseName = installArguments.InstallSqlExpress ? DefaultDatabaseName : databaseName;
        }

        installArguments.DatabaseIntegratedSecurity = installArguments.InstallSqlExpress ? false : databaseIntegratedSecurity;
        // Express always uses DefaultUsername and a newly generated password, replacing any
        // supplied login; with integrated security both login and password are cleared to null.
        installArguments.DatabaseUserName = installArguments.InstallSqlExpress ? DefaultUsername :
                                                installArguments.DatabaseIntegratedSecurity ? null : databaseUserName;
        installArguments.DatabasePassword = installArguments.InstallSqlExpress ? GeneratePassword() :
                                                    installArguments.DatabaseIntegratedSecurity ? null : databasePassword;

        return installArguments;
    }

    public static bool CheckIsSQLInstalledOnLocalhost()
    {
        // SQL Server counts as installed when the registry key exists and a service name contains
        // MSSQL; failing that, a Windows-auth connection is tried as a last check.
        if (TryGetRegKey() != null && SqlServiceExists())
        {
            return true;
        }
        else
        {
            return ConnectViaWindowsAuth();
        }
    }

    private static bool ConnectViaWindowsAuth()
    {
        // (local) names the default instance on this machine, and Integrated Security logs in as
        // the current Windows account.
        const string connectionString = "Server=(local);Integrated Security=true;";

        try
        {
            using SqlConnection SQLConnection = new SqlConnection(connectionString);
            SQLConnection.Open();
            return true;
        }
        catch (Exception)
        {
            // Any failure, such as no server, a refused login or a timeout, reads as not
            // installed.
            return false;
        }
    }

    /// <summary>
    /// Fill the cache with the most common synonyms for localhost 
    /// </summary>
    private static void FillLocalhostSynonymsCache()
    {
        LocalhostSynonymsCache = new List<string>
        {
            "localhost",
            "127.0.0.1",
            "::1",
            Environment.MachineName,
        };
        try
        {
            // The DNS host name, which may be fully qualified, is added so that form also matches;
            // if the lookup fails it is only logged and the four fixed entries remain.
            var hostName = Dns.GetHostEntry(Environment.MachineName)?.HostName;
            if (hostName != null)
            {
                LocalhostSynonymsCache.Add(hostName);
            }
        }
        catch (Exception e)
        {
            BusinessManager.LogService.LogSilentError(e);
        }
    }

    private static string GeneratePassword()
    {
        // Each call asks for a new 12-character password.
        return PasswordGeneratorHelper.Generate(new PasswordConfiguration { Length = 12 });
    }

    /// <summary>
    /// Return the full host name of SQL instance on localhost  
    /// </summary>
    private static string GetLocalSqlInstanceHost()
    {
        try
        {
            // Only the 64-bit registry view is read here; each value name under this key is taken
            // as an instance name.
            using (var hklmBase = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry64))
            using (var instanceNamesKey = hklmBase.OpenSubKey(@"SOFTWARE\Microsoft\Microsoft SQL Server\Instance Names\SQL", writable: false))
            {
                if (instanceNamesKey != null)
                {
                    var instanceNames = instanceNamesKey.GetValueNames();
                    if (instanceNames.Length > 0)
                    {
                        // prefering SQLEXPRESS instance if any
                        var instanceName = instanceNames.FirstOrDefault(n => string.Equals(n, "SQLEXPRESS", StringComparison.OrdinalIgnoreCase)) ?? instanceNames[0];
                        // MSSQLSERVER is addressed by the machine name alone; any other instance
                        // gets MACHINE\NAME, e.g. SQLEXPRESS gives MACHINE\SQLEXPRESS.
                        return string.Equals(instanceName, "MSSQLSERVER", StringComparison.OrdinalIgnoreCase) ? Environment.MachineName : Environment.MachineName + "\\" + instanceName;
                    }
                }
            }
        }
        catch (Exception e)
        {
            BusinessManager.LogService.LogSilentError(e);
        }

        // A missing key, no instances or a registry error all fall back to MACHINE\SQLEXPRESS.
        return DefaultHost;
    }

    private static bool IsDatabaseOnLocalhost(string databaseHost)
    {
        if (string.IsNullOrEmpty(databaseHost)) return false; // do not consider null or empty as local host

        int iBackslash = databaseHost.IndexOf("\\", StringComparison.OrdinalIgnoreCase);
        if (iBackslash != -1)
        {
            // strip instance name
            databaseHost = databaseHost.Substring(0, iBackslash);
        }
        else
        {
            int iComma = databaseHost.IndexOf(",", StringComparison.OrdinalIgnoreCase);
            if (iComma != -1)
            {
                // strip port
                databaseHost = databaseHost.Substring(0, iComma);
            }
        }

        if (LocalhostSynonymsCache == null)
        {
            FillLocalhostSynonymsCache();
        }

        // The match ignores case because both sides are lowered, so LOCALHOST matches; no trimming
        // happens here.
        if (LocalhostSynonymsCache.Any(x => x.ToLower() == databaseHost.ToLower()))
        {
            return true;
        }
        return false;
    }

    private static bool IsLocalhostWithoutInstanceName(string databaseHost)
    {
        // Empty or whitespace counts as local without an instance, unlike IsDatabaseOnLocalhost,
        // which returns false for it.
        if (string.IsNullOrWhiteSpace(databaseHost))
        {
            return true;
        }

        var host = databaseHost.Trim();
        if (host.Contains("\\"))
        {
            return false;
        }

        return IsDatabaseOnLocalhost(host);
    }

    private static bool SqlServiceExists()
    {
        // Matches any service whose name contains MSSQL, case-sensitively, such as MSSQLSERVER or
        // MSSQL$SQLEXPRESS.
        return ServiceController.GetServices().Any(service => service.ServiceName.Contains("MSSQL"));
    }

    private static RegistryKey TryGetRegKey()
    {
        using var localMachineX64View = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry64);
        using var localMachineX86View = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry32);
        // The 64-bit view is tried first, then the 32-bit view; null means neither view has the
        // SQL Server key.
        return localMachineX64View.OpenSubKey(@"SOFTWARE\MICROSOFT\Microsoft SQL Server")
               ?? localMachineX86View.OpenSubKey(@"SOFTWARE\MICROSOFT\Microsoft SQL Server");
    }
}
