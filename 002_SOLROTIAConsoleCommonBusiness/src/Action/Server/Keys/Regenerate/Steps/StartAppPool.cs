using SOLROTIA.Console.Common.Business.Instance;

namespace SOLROTIA.Console.Common.Business.Action.Server.Keys.Regenerate.Steps
{
	/// <summary>
	/// Starts the instance's IIS application pool, or its Kestrel service, and fails the chain if
	/// it cannot be started.
	/// </summary>
	public class StartAppPool : TaskChainStep<RegenerateKeysConfiguration>
	{
		public StartAppPool(RegenerateKeysConfiguration configuration) : base(configuration, true)
		{ }

		protected override bool Run()
		{
			LogInfo("Starting Application Pool...");
			// A Kestrel instance runs as a service, started as the server start command starts it.
			if (Configuration.CurrentInstanceInformation is KestrelInstance kestrelInstance)
			{
				return new Helper.ServiceHelper(kestrelInstance.InternalServiceName).Start();
			}

			if (!Configuration.IISHelper.StartApplicationPool((Configuration.CurrentInstanceInformation as IISInstance).ApplicationPoolName))
			{
				LogError("Could not start application pool.");

				return false;
			}

			return true;
		}
	}
}
