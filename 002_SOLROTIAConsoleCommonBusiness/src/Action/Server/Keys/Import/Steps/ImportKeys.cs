/*
 * Imports the keys from the given file into the instance, using the password and the default
 * secure mode. A null result is treated as a wrong password and throws SolrotiaException, which
 * fails the step.
 */
using SOLROTIA.Console.Common.Business.Exceptions;
using SOLROTIA.Console.Common.Business.Helper;

namespace SOLROTIA.Console.Common.Business.Action.Server.Keys.Import.Steps
{
	public class ImportKeys : TaskChainStep<ImportKeysConfiguration>
	{
		public ImportKeys(ImportKeysConfiguration configuration) : base(configuration, false)
		{ }

		protected override bool Run()
		{
			var encryptionConfig = SOLROTIA.Common.Manager.EncryptionConfigManager.ImportKeysFromFile(
				Configuration.CurrentInstanceInformation.InstallationPath,
				Configuration.Arguments.FilePath,
				Configuration.Arguments.Password,
				EncryptionConfigSecureModeHelper.DefaultMode);

			if (encryptionConfig == null)
			{
				throw new SolrotiaException("Unable to import key. Invalid password.");
			}

			Logger.LogInfo("Keys imported");

			return true;
		}
	}
}
