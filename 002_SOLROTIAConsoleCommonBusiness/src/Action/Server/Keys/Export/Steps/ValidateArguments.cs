/*
 * Step that runs ExportKeysValidation with its CLI flag and returns the combined result to the
 * chain.
 */
namespace SOLROTIA.Console.Common.Business.Action.Server.Keys.Export.Steps
{
	public class ValidateArguments : TaskChainStep<ExportKeysConfiguration>
	{
		public ValidateArguments(ExportKeysConfiguration configuration, bool isCLI) : base(configuration, false)
		{
			IsCLI = isCLI;
		}

		public bool IsCLI { get; set; }

		protected override bool Run()
		{
			var validation = new ExportKeysValidation(Configuration, IsCLI);

			return validation.ValidateArguments();
		}
	}
}
