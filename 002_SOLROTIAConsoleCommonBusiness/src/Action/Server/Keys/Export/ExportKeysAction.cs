/*
 * Builds a four-step chain for exporting the encryption keys: a start message, an instance check,
 * argument validation and the export itself. The isCLI flag given to the constructor is passed to
 * the argument validation step, which leaves out the password confirmation check when it is true.
 */
using SOLROTIA.Console.Common.Business.Action.Server.Keys.Export.Steps;
using SOLROTIA.Console.Common.Business.Action.Steps;

namespace SOLROTIA.Console.Common.Business.Action.Server.Keys.Export
{
	public class ExportKeysAction : BaseAction<ExportKeysConfiguration>
	{
		public ExportKeysAction(ExportKeysConfiguration configuration, bool isCLI = false) : base(configuration)
		{
			IsCLI = isCLI;
		}

		public override string FailedActionMessage => "Failed to export encryption keys";

		/// <summary>
		/// Set once in the constructor and only read when the steps are created.
		/// </summary>
		private bool IsCLI { get; set; }

		protected override BaseTaskChainStep[] CreateSteps(ExportKeysConfiguration configuration)
		{
			return new BaseTaskChainStep[]
			{
				new Message(configuration,"Exporting encryption keys..."),
				new CheckInstanceIsValid(configuration),
				new ValidateArguments(configuration, IsCLI),
				new ExportKeys(configuration)
			};
		}
	}
}
