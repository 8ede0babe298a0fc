using SOLROTIA.Console.Common.Business.Instance;

namespace SOLROTIA.Console.Common.Business.Action.Server.Keys.Regenerate.Steps
{
	/// <summary>
	/// Stops the IIS application pool, or the Kestrel service; the rollback step passed in runs if a
	/// later step fails.
	/// </summary>
	class StopAppPool : TaskChainStep<RegenerateKeysConfiguration>
	{
		public StopAppPool(RegenerateKeysConfiguration configuration, TaskChainStep<RegenerateKeysConfiguration> rollbackStep) : base(configuration, false, rollbackStep)
		{ }

		protected override bool Run()
		{
			LogInfo("Stopping Application Pool...");
			// A Kestrel instance runs as a service, stopped as the server stop command stops it.
			if (Configuration.CurrentInstanceInformation is KestrelInstance kestrelInstance)
			{
				return new Helper.ServiceHelper(kestrelInstance.InternalServiceName).Stop(30000);
			}

			if (!Configuration.IISHelper.StopApplicationPool((Configuration.CurrentInstanceInformation as IISInstance).ApplicationPoolName))
			{
				LogError("Could not stop application pool.");

				return false;
			}

			return true;
		}
	}
}
