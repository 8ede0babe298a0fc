/*
 * Checks that the current encryption configuration has both an attachment storage key and a data
 * encryption key. If either is null it logs an error and returns false, which stops activation. On
 * success it sets NewEncryptionConfig to the current configuration, so later steps that read
 * NewEncryptionConfig get the current keys.
 */
using SOLROTIA.Console.Common.Business.Action.Server.Keys.Regenerate;
using Daldevel.RemoteDesktopManager.Properties;

namespace SOLROTIA.Console.Common.Business.Action.Server.Keys.ActivateEncryptionAtRest.Steps
{
	class ValideInstanceForAtRestEncryptionActivation : TaskChainStep<RegenerateKeysConfiguration>
	{
		public ValideInstanceForAtRestEncryptionActivation(RegenerateKeysConfiguration configuration) : base(configuration, false)
		{ }

		protected override bool Run()
		{
			LogInfo("Validating current instance requirements...");

			if (Configuration.EncryptionConfig.AttachmentStorageKey == null || Configuration.EncryptionConfig.DataEncryptionKey == null)
			{
				LogError(MsgResources.EncryptionKeyIsMissingPleaseRegenerateKeys);

				return false;
			}

			// Runs only after both keys were found non-null.
			Configuration.NewEncryptionConfig = Configuration.EncryptionConfig;

			return true;
		}
	}
}
