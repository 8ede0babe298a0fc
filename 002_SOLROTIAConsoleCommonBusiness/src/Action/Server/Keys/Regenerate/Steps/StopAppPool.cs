using SOLROTIA.Console.Common.Business.Instance;

namespace SOLROTIA.Console.Common.Business.Action.Server.Keys.Regenerate.Steps
{
	/// <summary>
	/// Stops the IIS application pool; the rollback step passed in runs if a later step fails.
	/// </summary>
	class StopAppPool : TaskChainStep<RegenerateKeysConfiguration>
	{
		public StopAppPool(RegenerateKeysConfiguration configuration, TaskChainStep<RegenerateKeysConfiguration> rollbackStep) : base(configuration, false, rollbackStep)
		{ }

		protected override bool Run()
		{
			LogInfo("Stopping Application Pool...");
			if (!Configuration.IISHelper.StopApplicationPool((Configuration.CurrentInstanceInformation as IISInstance).ApplicationPoolName))
			{
				LogError("Could not stop application pool.");

				return false;
			}

			return true;
		}
	}
}
