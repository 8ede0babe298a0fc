using System;
using System.IO;
using Daldevel.Utils;
using SOLROTIA.Console.Common.Business.Instance;
using SOLROTIA.Console.Common.Business.Instance.Interfaces;

namespace SOLROTIA.Console.Common.Business.Action.Scheduler;

/// <summary>
///     Contains all the settings relative to SOLROTIA Scheduler service
/// </summary>
public class SchedulerSettings
{
    /// <summary>
    ///     Name of the subfolder that contains the agent service
    /// </summary>
    public const string AgentServiceFolderName = "bin";

    /// <summary>
    ///     Name of the service (exe) file
    /// </summary>
    public const string ServiceFileName = "Daldevel.Server.Service.exe";

    private readonly string installationPath;
    private readonly string serviceNameSuffix;

    /// <summary>
    /// Non-empty only for Kestrel instances; its presence switches every name method to the new
    /// naming convention.
    /// </summary>
    private string internalNameSuffix;

    /// <summary>
    ///     Settings relative to SOLROTIA Scheduler service
    /// </summary>
    public SchedulerSettings(IInstanceInformation? instance) : this(BuildSuffix(instance), instance?.InstallationPath, instance is KestrelInstance ? instance.WebAppID : null)
    {
    }

    /// <summary>
    ///     Settings relative to SOLROTIA Scheduler service
    /// </summary>
    /// <param name="serviceNameSuffix">Suffix used to create the service name</param>
    /// <param name="installationPath">Installation path</param>
    /// <param name="internalServiceNameSuffix">
    ///     Suffix used to create the service name for Kestrel instances (Replace the
    ///     serviceNameSuffix)
    /// </param>
    public SchedulerSettings(string? serviceNameSuffix, string? installationPath, string? internalServiceNameSuffix = null)
    {
        this.serviceNameSuffix = serviceNameSuffix;
        this.installationPath = installationPath;
        // Slashes and spaces are removed once here; the other suffix is cleaned on each use.
        this.internalNameSuffix = internalServiceNameSuffix != null ? CleanValue(internalServiceNameSuffix) : string.Empty;
    }

    /// <summary>
    ///     Service description
    /// </summary>
    public string Description => "Daldevel Server Scheduler Service";

    /// <summary>
    ///     Service installation path
    /// </summary>
    public string? InstallationPath => this.installationPath;

    /// <summary>
    ///     Path to the service
    /// </summary>
    public string SchedulerServicePath
    {
        get
        {
            // The executable sits directly in the installation folder when present there,
            // otherwise under the bin subfolder.
            if (this.IsInstallationPath)
            {
                return FileUtils.Combine(this.installationPath, ServiceFileName);
            }

            return FileUtils.Combine(FileUtils.Combine(this.installationPath, AgentServiceFolderName), ServiceFileName);
        }
    }

    /// <summary>
    ///     Installation path is the one in the instance, no more service path
    /// </summary>
    private bool IsInstallationPath => FileUtils.Exists(FileUtils.Combine(this.installationPath, ServiceFileName));

    /// <summary>
    /// Returns service base name for both new and legacy service naming conventions
    /// </summary>
    /// <param name="newNameConvention">If to return new or legacy service name</param>
    /// <returns>Service name</returns>
    public static string ServiceBaseName(bool newNameConvention)
    {
        if (newNameConvention)
        {
            return "Daldevel Scheduler";
        }

        return "DaldevelSchedulerService";
    }

    /// <summary>
    ///     Service display name
    /// </summary>
    public string DisplayName()
    {
        // For Kestrel the raw suffix is shown; otherwise slashes are removed but spaces kept.
        if (!string.IsNullOrEmpty(this.internalNameSuffix))
        {
            return ServiceBaseName(true) + " (" + this.serviceNameSuffix + ")";
        }

        return ServiceBaseName(true) + " (" + CleanValue(this.serviceNameSuffix, true) + ")";
    }

    /// <summary>
    ///     Gets the name of the legacy service, Can be null if not needed
    /// </summary>
    /// <returns>Service name</returns>
    public string? LegacyServiceName()
    {
        // Only Kestrel instances have a legacy name, built the old way, so it can be found and
        // replaced.
        if (!string.IsNullOrEmpty(this.internalNameSuffix))
        {
            return ServiceBaseName(false) + CleanValue(this.serviceNameSuffix);
        }

        return null;
    }

    /// <summary>
    ///     Service name
    /// </summary>
    /// <returns>Service name</returns>
    public string ServiceName()
    {
        if (!string.IsNullOrEmpty(this.internalNameSuffix))
        {
            // Example: internal suffix "abc" gives "DaldevelSchedulerabc"; without it, suffix
            // "My Site" gives "DaldevelSchedulerServiceMySite".
            return CleanValue(ServiceBaseName(true)) + this.internalNameSuffix;
        }

        return ServiceBaseName(false) + CleanValue(this.serviceNameSuffix);
    }

    /// <summary>
    /// Build Suffix
    /// </summary>
    /// <param name="instance">Instance information</param>
    /// <returns>Suffix</returns>
    private static string? BuildSuffix(IInstanceInformation? instance)
    {
        if ( instance is IISInstance iis )
        {
            // A web application name of a single character is not used; the website name is used
            // instead.
            if ( iis.WebApplicationFullName?.Length > 1 )
            {
                return iis.WebApplicationFullName;
            }

            return iis.WebSiteName;
        }

        // Null for a null instance, and CleanValue would then throw on the null suffix.
        return instance?.Name;
    }

    /// <summary>
    /// Cleanup value containing special chars to make it usable as a command line parameter, can keep spaces
    /// </summary>
    /// <returns>Usable String</returns>
    private static string CleanValue(string value, bool keepSpace = false)
    {
        // Slashes are always removed; spaces are removed unless keepSpace is set.
        string cleanedUpValue = value.Replace("/", string.Empty);

        if (keepSpace)
        {
            return cleanedUpValue;
        }

        return cleanedUpValue.Replace(" ", string.Empty);
    }
}
