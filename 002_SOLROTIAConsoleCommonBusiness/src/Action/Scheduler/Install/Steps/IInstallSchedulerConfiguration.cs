using System.ServiceProcess;

namespace SOLROTIA.Console.Common.Business.Action.Scheduler.Install.Steps;

/// <summary>
/// Account, connection string and configuration encryption of a scheduler service being
/// installed.
/// </summary>
public interface IInstallSchedulerConfiguration : ISchedulerConfiguration
{
    bool DecryptConfigFile { get; }

    bool EncryptConfigFile { get; }

    string SchedulerConnectionString { get; }

    ServiceAccount ServiceAccount { get; }

    string ServicePassword { get; }

    string ServiceUserName { get; }

    void ChangeConfigEncryption(bool encryptConfig);
}
