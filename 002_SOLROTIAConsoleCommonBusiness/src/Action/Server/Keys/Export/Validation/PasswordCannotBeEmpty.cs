/*
 * Requires a password unless the export is in clear text. A null, empty or whitespace-only
 * password throws InvalidCommandArgumentException; in clear-text mode any password passes.
 */
using SOLROTIA.Console.Common.Business.Action.Server.Keys.Export;
using SOLROTIA.Console.Common.Business.Exceptions;

namespace SOLROTIA.Console.Common.Business.Action.Server.Keys.Export.Validation
{
	class PasswordCannotBeEmpty
	{
		public PasswordCannotBeEmpty(ExportKeysConfiguration configuration)
		{
			Configuration = configuration;
		}

		public ExportKeysConfiguration Configuration { get; set; }

		public bool Validate()
		{
			if (!Configuration.Arguments.AsClearTextConfig && string.IsNullOrWhiteSpace(Configuration.Arguments.Password))
			{
				throw new InvalidCommandArgumentException("Password cannot be empty");
			}

			return true;
		}
	}
}
