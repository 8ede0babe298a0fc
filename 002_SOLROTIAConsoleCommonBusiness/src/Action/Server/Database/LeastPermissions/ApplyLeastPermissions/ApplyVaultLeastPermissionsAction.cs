/*
 * Applies least permissions to the vault runner user through a two-step chain run by BaseAction: a
 * log message, then the ApplyVaultLeastPermissions step, which gets the same configuration.
 */
using Steps = SOLROTIA.Console.Common.Business.Action.Server.Database.LeastPermissions.ApplyLeastPermissions.Steps;
using SOLROTIA.Console.Common.Business.Action.Steps;
using System.Collections.Generic;
using System.Linq;
using SOLROTIA.Console.Common.Business.Action;
namespace SOLROTIA.Console.Common.Business.Action.Server.Database.LeastPermissions.ApplyLeastPermissions
{
	public class ApplyVaultLeastPermissionsAction : BaseAction<IVaultLeastPermissionsConfiguration>
	{
		public ApplyVaultLeastPermissionsAction(IVaultLeastPermissionsConfiguration configuration) : base(configuration)
		{ }

		protected override BaseTaskChainStep[] CreateSteps(IVaultLeastPermissionsConfiguration configuration)
		{
			// The message step is first, so the log shows the operation starting before the
			// permission step runs.
			var steps = new List<BaseTaskChainStep>(new BaseTaskChainStep[]
			{
				new Message(configuration, "Applying least permissions to vault runner user..."),
				new Steps.ApplyVaultLeastPermissions(configuration),
			});

			return steps.ToArray();
		}
	}
}
