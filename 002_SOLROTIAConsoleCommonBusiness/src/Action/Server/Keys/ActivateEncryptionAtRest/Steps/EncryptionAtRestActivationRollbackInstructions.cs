/*
 * Logs two blank lines and then the resource message asking the user to restore the database. It
 * always returns true, so it never fails the chain.
 */
using SOLROTIA.Console.Common.Business.Action.Server.Keys.Regenerate;
using Daldevel.RemoteDesktopManager.Properties;

namespace SOLROTIA.Console.Common.Business.Action.Server.Keys.ActivateEncryptionAtRest.Steps
{
	class EncryptionAtRestActivationRollbackInstructions : TaskChainStep<RegenerateKeysConfiguration>
	{
		public EncryptionAtRestActivationRollbackInstructions(RegenerateKeysConfiguration configuration) : base(configuration, true)
		{ }

		protected override bool Run()
		{
			LogInfo(string.Empty);
			LogInfo(string.Empty);
			LogInfo(MsgResources.EncryptionAtRestActivationFailedPleaseRestoreDatabase);

			return true;
		}
	}
}
