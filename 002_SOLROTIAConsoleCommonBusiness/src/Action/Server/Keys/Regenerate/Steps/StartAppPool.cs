using SOLROTIA.Console.Common.Business.Instance;

namespace SOLROTIA.Console.Common.Business.Action.Server.Keys.Regenerate.Steps
{
	/// <summary>
	/// Starts the instance's IIS application pool and fails the chain if the pool cannot be
	/// started.
	/// </summary>
	public class StartAppPool : TaskChainStep<RegenerateKeysConfiguration>
	{
		public StartAppPool(RegenerateKeysConfiguration configuration) : base(configuration, true)
		{ }

		protected override bool Run()
		{
			LogInfo("Starting Application Pool...");
			// The cast assumes an IIS instance; for any other instance type it yields null and the
			// name lookup throws.
			if (!Configuration.IISHelper.StartApplicationPool((Configuration.CurrentInstanceInformation as IISInstance).ApplicationPoolName))
			{
				LogError("Could not start application pool.");

				return false;
			}

			return true;
		}
	}
}
