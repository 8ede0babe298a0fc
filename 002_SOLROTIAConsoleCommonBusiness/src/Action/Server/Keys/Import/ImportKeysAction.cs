/*
 * Builds the key-import chain. After the message, the import check and argument validation, the
 * steps depend on the instance type. For Kestrel the service is stopped before ImportKeys and
 * started after it. For IIS the app pool is recycled after ImportKeys, and for any other type only
 * ImportKeys runs.
 */
using System.Collections;
using SOLROTIA.Console.Common.Business.Instance.Enums;
using SOLROTIA.Console.Common.Business.Action.Server.Keys.Import.Steps;
using SOLROTIA.Console.Common.Business.Action.Steps;

namespace SOLROTIA.Console.Common.Business.Action.Server.Keys.Import
{
	public class ImportKeysAction : BaseAction<ImportKeysConfiguration>
	{
		public ImportKeysAction(ImportKeysConfiguration configuration) : base(configuration)
		{ }

		protected override BaseTaskChainStep[] CreateSteps(ImportKeysConfiguration configuration)
		{
			var steps = new ArrayList()
			{
				new Message(configuration, "Importing encryption keys..."),
				new CheckInstanceCanImport(configuration),
				new ValidateArguments(configuration)
			};

			if (configuration.Arguments.InstanceType == InstanceType.Kestrel)
			{
				steps.Add(new StopKestrelService(configuration));
			}

			steps.Add(new ImportKeys(configuration));

			if (configuration.Arguments.InstanceType == InstanceType.Kestrel)
			{
				steps.Add(new StartKestrelService(configuration));
			}

			if (configuration.Arguments.InstanceType == InstanceType.IIS)
			{
				steps.Add(new RecycleAppPool(configuration));
			}

			// The typed ToArray yields a BaseTaskChainStep[] array, and the cast returns that
			// array.
			return steps.ToArray(typeof(BaseTaskChainStep)) as BaseTaskChainStep[];
		}
	}
}
