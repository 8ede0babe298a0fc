using System;
using System.ServiceProcess;
using SOLROTIA.Console.Common.Business.Action.Scheduler.Install.Steps;
using SOLROTIA.Console.Common.Business.Action.Server.Database.LeastPermissions;
using SOLROTIA.Console.Common.Business.Action.Steps.Confirm;
using SOLROTIA.Console.Common.Business.Argument;
using SOLROTIA.Console.Common.Business.Database;
using SOLROTIA.Console.Common.Business.Helper.Log;

namespace SOLROTIA.Console.Common.Business.Action.Scheduler.Install;

/// <summary>
/// Installs the scheduler service of an existing instance: the service account comes from the
/// arguments, the connection string and the configuration encryption from the instance.
/// </summary>
public class InstallSchedulerConfiguration : SchedulerConfiguration<InstallSchedulerArguments>, IInstallSchedulerConfiguration, IConfirmActionConfiguration, ISchedulerLeastPermissionsConfiguration
{
    private Func<string, bool> confirm;

    public InstallSchedulerConfiguration(InstallSchedulerArguments arguments, ILogger logger) : base(arguments, logger)
    {
    }

    /// <summary>
    /// Without a callback, or in quiet mode, every question is answered yes.
    /// </summary>
    public Func<string, bool> Confirm
    {
        get => Quiet || confirm == null ? _ => true : confirm;
        set => confirm = value;
    }

    public bool Contained => DatabaseAdapter.Contained;

    public string DatabaseScriptsPath => CurrentInstanceInformation.DatabaseUpdateScriptsPath;

    /// <summary>
    /// Set when the service account cannot read an encrypted configuration, so the file is
    /// decrypted before the service is installed.
    /// </summary>
    public bool DecryptConfigFile { get; set; }

    public bool EncryptConfigFile => CurrentInstanceInformation.EncryptConfigFile;

    public bool Quiet => Arguments.Quiet;

    public string SchedulerConnectionString => CurrentInstanceInformation.Database.SchedulerConnectionString;

    public string SchedulerDBUser => ConnectionStringParameters.FromSqlConnectionString(SchedulerConnectionString).UserId;

    public ServiceAccount ServiceAccount => Arguments.ServiceAccount;

    public string ServicePassword => Arguments.ServicePassword;

    public string ServiceUserName => Arguments.ServiceUserName;

    public bool UseWindowsUser => DatabaseAdapter.UseIntegratedSecurity;

    /// <summary>
    /// Stores the instance's EncryptConfiguration setting in its database.
    /// </summary>
    public void ChangeConfigEncryption(bool encryptConfig)
    {
        CurrentInstanceInformation.AppSettings.EncryptConfiguration = encryptConfig;
        CurrentInstanceInformation.AppSettings.Save();
    }
}
