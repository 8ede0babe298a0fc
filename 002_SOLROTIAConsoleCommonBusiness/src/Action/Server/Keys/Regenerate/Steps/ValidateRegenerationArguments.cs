/*
 * Step that fails the key regeneration chain when no usable password was given.
 */
namespace SOLROTIA.Console.Common.Business.Action.Server.Keys.Regenerate.Steps
{
	class ValidateRegenerationArguments : TaskChainStep<RegenerateKeysConfiguration>
	{
		public ValidateRegenerationArguments(RegenerateKeysConfiguration configuration) : base(configuration, false)
		{ }

		protected override bool Run()
		{
			// Whitespace-only passwords count as empty, so they are logged as an error and the
			// step returns false.
			if (string.IsNullOrWhiteSpace(Configuration.Arguments.Password))
			{
				LogError("The password cannot be empty");

				return false;
			}

			return true;
		}
	}
}
