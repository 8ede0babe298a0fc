/*
 * Requires a service user name and password when the scheduler is to be installed under a user
 * account; every other combination passes without further checks.
 */
using System.ServiceProcess;
using SOLROTIA.Console.Common.Business.Argument;
using SOLROTIA.Console.Common.Business.Helper.Log;
using Daldevel.Utils;

namespace SOLROTIA.Console.CLI.Business.Install.Validation
{
    class SchedulerServiceInformation
    {
        public SchedulerServiceInformation(ILogger logger, InstallArguments installArguments)
        {
            this.Logger = logger;
            this.Arguments = installArguments;
        }

        private InstallArguments Arguments { get; }

        private ILogger Logger { get; }

        public bool Validate()
        {
            // Example: InstallScheduler false, or ServiceAccount set to LocalSystem, returns true
            // at once even if no user name is given.
            if (!this.Arguments.InstallScheduler || this.Arguments.ServiceAccount != ServiceAccount.User)
            {
                return true;
            }

            if (string.IsNullOrEmpty(this.Arguments.ServiceUserName))
            {
                this.Logger.LogError("When service account type is user, the serviceUser parameter is mandatory.");
                return false;
            }

            // The password is tested with the StringUtils helper rather than with
            // string.IsNullOrEmpty.
            if (StringUtils.IsNullOrEmpty(this.Arguments.ServicePassword))
            {
                this.Logger.LogError("When service account type is user, the servicePassword parameter is mandatory.");
                return false;
            }

            return true;
        }
    }
}
