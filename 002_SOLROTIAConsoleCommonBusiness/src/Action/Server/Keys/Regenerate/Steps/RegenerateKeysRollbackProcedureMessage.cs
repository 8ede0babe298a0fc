/*
 * Logs two blank lines followed by the resource text with the key regeneration rollback
 * instructions. It always returns true.
 */
using Daldevel.RemoteDesktopManager.Properties;

namespace SOLROTIA.Console.Common.Business.Action.Server.Keys.Regenerate.Steps
{
	public class RegenerateKeysRollbackProcedureMessage : TaskChainStep<RegenerateKeysConfiguration>
	{
		public RegenerateKeysRollbackProcedureMessage(RegenerateKeysConfiguration configuration) : base(configuration, false)
		{ }

		protected override bool Run()
		{
			LogInfo(string.Empty);
			LogInfo(string.Empty);
			LogInfo(MsgResources.RegenerateKeysRollbackInstructions);

			return true;
		}
	}
}
