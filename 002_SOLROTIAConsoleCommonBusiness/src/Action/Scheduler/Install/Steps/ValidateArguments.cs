/*
 * Checks that the scheduler can be installed with the chosen service account and decides whether
 * the config file must be decrypted first. It throws for an existing install or for missing user
 * credentials, returns false when the user declines the encryption prompt, and otherwise returns
 * true.
 */
using System.ServiceProcess;
using SOLROTIA.Console.Common.Business.Exceptions;
using SOLROTIA.Console.Common.Business.Helper;

namespace SOLROTIA.Console.Common.Business.Action.Scheduler.Install.Steps;

/// <summary>
/// Validates the console arguments
/// </summary>
public class ValidateArguments(InstallSchedulerConfiguration configuration) : TaskChainStep<InstallSchedulerConfiguration>(configuration)
{
    /// <inheritdoc />
    protected override bool Run()
    {
        if (Configuration.ServiceManager.IsInstalled)
            throw new SolrotiaException("Scheduler service already installed") { InstanceName = Configuration.CurrentInstanceInformation.InstanceName };

        LogInfo("Validating arguments...");
        // LocalSystem returns before the encryption check, so DecryptConfigFile stays unset for
        // that account.
        if(Configuration.Arguments.ServiceAccount == ServiceAccount.LocalSystem)
            return true;

        var isRequired = ServiceHelper.IsEncryptionConfirmationRequired(Configuration.CurrentInstanceInformation.Version, Configuration.CurrentInstanceInformation.EncryptConfigFile, Configuration.Arguments.ServiceAccount, out string details);
        if (isRequired)
        {
            if (!Configuration.Confirm(details))
                return false;

            Configuration.DecryptConfigFile = true;

            return true;
        }

        // Any account other than User, for example NetworkService, passes here. For User, an empty
        // user name throws. A password made only of spaces also throws, because the password check
        // uses the whitespace test.
        if(Configuration.Arguments.ServiceAccount != ServiceAccount.User) return true;

        if (string.IsNullOrEmpty(Configuration.Arguments.ServiceUserName))
            throw new InvalidCommandArgumentException("When service account type is user, the serviceUser parameter is mandatory.");

        if (string.IsNullOrWhiteSpace(Configuration.Arguments.ServicePassword))
            throw new InvalidCommandArgumentException("When service account type is user, the servicePassword parameter is mandatory.");

        return true;
    }
}
