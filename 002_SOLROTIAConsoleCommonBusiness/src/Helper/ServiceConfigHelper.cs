/*
 * Holds a scheduler path and a flag that says whether a service's configuration should be
 * encrypted.
 */
using System.Configuration;

namespace SOLROTIA.Console.Common.Business.Helper;

internal class ServiceConfigHelper
{
    private const string SCHEDULER_CONNECTION_NAME = "SchedulerConnectionString";

    private readonly string schedulerPath;

    public ServiceConfigHelper(string schedulerPath, bool encryptConfigFile = false)
    {
        this.schedulerPath = schedulerPath;
        EncryptConfigFile = encryptConfigFile;
    }

    public bool EncryptConfigFile { get; set; }

    /// <summary>
    /// With EncryptConfigFile set, the connectionStrings section is protected by the default
    /// provider (null name); otherwise any protection is removed. The change reaches disk only when
    /// the Configuration is saved.
    /// </summary>
    private void SetEncryptionOption(Configuration configuration)
    {
        if (EncryptConfigFile)
        {
            configuration.ConnectionStrings.SectionInformation.ProtectSection(null);
        }
        else
        {
            configuration.ConnectionStrings.SectionInformation.UnprotectSection();
        }
    }
}
