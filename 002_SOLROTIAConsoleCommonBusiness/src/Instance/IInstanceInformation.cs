/*
 * Describes one installed web application instance: its identity and names, installation and
 * update-script paths, runtime and version, console, scheduler and vault connection strings with
 * their validity flags, and syslog settings. Only WebAppId is settable; every other member is
 * read-only.
 */
using System;
using Daldevel.RemoteDesktopManager.Business.Entities;

namespace SOLROTIA.Console.Common.Business.Instance
{
    public interface IInstanceInformation
    {
        Guid WebAppId { get; set; }
        string ApplicationPoolName { get; }
        string ConsoleConnectionString { get; }
        string DatabaseUpdateScriptsPath { get; }
        bool EncryptConfigFile { get; }
        string InstallationPath { get; }
        string InstanceName { get; }
        bool IsConsoleConnectionStringValid { get; }
        bool IsSchedulerConnectionValid { get; }
        bool IsValid { get; }
        bool IsVaultConnectionValid { get; }
        string Name { get; }
        string RuntimeVersion { get; }
        string SchedulerConnectionString { get; }
        SysLogSettings SysLogSettings { get; }
        string VaultConnectionString { get; }
        string Version { get; }
        string WebApplicationFullName { get; }
        string WebSiteName { get; }
    }
}
