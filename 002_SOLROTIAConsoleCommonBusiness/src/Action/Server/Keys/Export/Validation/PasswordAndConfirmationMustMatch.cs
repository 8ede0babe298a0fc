/*
 * Throws InvalidCommandArgumentException when the password and its confirmation differ. The check
 * is an ordinal, case-sensitive string comparison, so two null values count as a match.
 */
using SOLROTIA.Console.Common.Business.Action.Server.Keys.Export;
using SOLROTIA.Console.Common.Business.Exceptions;

namespace SOLROTIA.Console.Common.Business.Action.Server.Keys.Export.Validation
{
	class PasswordAndConfirmationMustMatch
	{
		public PasswordAndConfirmationMustMatch(ExportKeysConfiguration configuration)
		{
			Configuration = configuration;
		}

		public ExportKeysConfiguration Configuration { get; set; }

		public bool Validate()
		{
			if (Configuration.Arguments.Password != Configuration.Arguments.ConfirmPassword)
			{
				throw new InvalidCommandArgumentException("Passwords do not match");
			}

			return true;
		}
	}
}
