/*
 * Applies least permissions to the scheduler runner user through a two-step chain run by
 * BaseAction: a log message, then the ApplySchedulerLeastPermissions step, which gets the same
 * configuration.
 */
using SOLROTIA.Console.Common.Business.Action.Server.Database.LeastPermissions.ApplyLeastPermissions.Steps;
using SOLROTIA.Console.Common.Business.Action.Steps;
using System.Collections.Generic;
using System.Linq;
using SOLROTIA.Console.Common.Business.Action;
namespace SOLROTIA.Console.Common.Business.Action.Server.Database.LeastPermissions.ApplyLeastPermissions
{
	public class ApplySchedulerLeastPermissionsAction : BaseAction<ISchedulerLeastPermissionsConfiguration>
	{
		public ApplySchedulerLeastPermissionsAction(ISchedulerLeastPermissionsConfiguration configuration) : base(configuration)
		{ }

		protected override BaseTaskChainStep[] CreateSteps(ISchedulerLeastPermissionsConfiguration configuration)
		{
			// The message step is first, so the log shows the operation starting before the
			// permission step runs.
			var steps = new List<BaseTaskChainStep>(new BaseTaskChainStep[]
			{
				new Message(configuration, "Applying least permissions to scheduler runner user..."),
				new ApplySchedulerLeastPermissions(configuration),
			});

			return steps.ToArray();
		}
	}
}
