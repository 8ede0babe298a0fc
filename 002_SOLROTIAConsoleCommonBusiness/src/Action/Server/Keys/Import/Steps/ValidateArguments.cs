/*
 * Validates the import arguments in order: instance path, then the user's confirmation, then the
 * key file. Each failure is reported by throwing, and every exception except the first carries the
 * installation path.
 */
using SOLROTIA.Console.Common.Business.Action.Server.Keys.Import;
using SOLROTIA.Console.Common.Business.Exceptions;
using System.Text;

namespace SOLROTIA.Console.Common.Business.Action.Server.Keys.Import.Steps
{
	public class ValidateArguments : TaskChainStep<ImportKeysConfiguration>
	{
		public ValidateArguments(ImportKeysConfiguration configuration) : base(configuration, false)
		{
		}

		protected override bool Run()
		{
			var rootFolderPath = Configuration.CurrentInstanceInformation.InstallationPath;

			// A null path throws before any prompt is shown.
			if (rootFolderPath == null)
			{
				throw new SolrotiaRootFolderCannotBeNullException { ResolutionTip = "Please provide the Daldevel Server instance path." };
			}

			// The prompt is skipped in quiet mode or when no Confirm callback is set. It is also
			// skipped when the instance is not valid, so in those cases the import goes on without
			// asking.
			if (!Configuration.Arguments.Quiet && Configuration.Confirm != null)
			{
				if (Configuration.CurrentInstanceInformation.IsValid)
				{
					var messageBuilder = new StringBuilder()
						.AppendLine("The Daldevel Server instance you have targeted contains encrypted data.")
						.AppendLine("If you import a key that cannot decrypt this data your data will be lost and the Daldevel Server will be unstable.")
						.Append("Are you sure you want to import your new encryption key ?");

					// A false answer throws CancelledByUserException, which ends the chain before
					// ImportKeys runs.
					if (!Configuration.Confirm.Invoke(messageBuilder.ToString()))
					{
						throw new CancelledByUserException { InstallationPath = rootFolderPath };
					}
				}
			}

			// A null, empty or whitespace-only path is rejected before the file system is checked.
			if (string.IsNullOrWhiteSpace(Configuration.Arguments.FilePath))
			{
				throw new InvalidCommandArgumentException("File path cannot be empty.") { InstallationPath = rootFolderPath };
			}

			if (!File.Exists(Configuration.Arguments.FilePath))
			{
				throw new InvalidCommandArgumentException("File doesn't exists") { InstallationPath = rootFolderPath };
			}

			return true;
		}
	}
}
