/*
 * Validates the scheduler service account arguments, using a helper bound to the scheduler's base
 * service name for this installation type.
 */
using SOLROTIA.Console.Common.Business.Action.Scheduler;
using SOLROTIA.Console.Common.Business.Helper;
using System.ServiceProcess;

namespace SOLROTIA.Console.Common.Business.Action.Server.Install.Validation
{
	internal class SchedulerServiceInformation : BaseValidation
	{
		private readonly ServiceHelper schedulerServiceHelper;

		public SchedulerServiceInformation(InstallConfiguration configuration) : base(configuration)
		{
			schedulerServiceHelper = new ServiceHelper(SchedulerSettings.ServiceBaseName(configuration.IsKestrelInstallation));
		}

		public override bool Validate()
		{
			// Nothing is checked when the service is already registered, or when config encryption
			// is off and the account is not a user account.
			if (schedulerServiceHelper.IsRegistered ||
				(Arguments.DisableEncryptConfig && Arguments.ServiceAccount != ServiceAccount.User)
				) { return true; }

			// When encryption needs confirmation and the user agrees, encryption is turned off in
			// the arguments and the user credential checks are skipped. Declining fails
			// validation.
			if (ServiceHelper.IsEncryptionConfirmationRequired(Arguments.InstallVersion, !Arguments.DisableEncryptConfig, Arguments.ServiceAccount, out var confirmationMessage))
			{
				if (!Configuration.Confirm(confirmationMessage)) { return false; }
				Arguments.DisableEncryptConfig = true;
				return true;
			}

			if (Arguments.ServiceAccount != ServiceAccount.User) { return true; }

			if (string.IsNullOrEmpty(Arguments.ServiceUserName))
			{
				LogError("When service account type is user, the serviceUser parameter is mandatory.");
				return false;
			}

			// User names containing '$' need no password; every other user account needs one.
			if (!Arguments.ServiceUserName.Contains('$') && string.IsNullOrEmpty(Arguments.ServicePassword))
			{
				LogError("When service account type is user, the servicePassword parameter is mandatory.");
				return false;
			}

			return true;
		}
	}
}
