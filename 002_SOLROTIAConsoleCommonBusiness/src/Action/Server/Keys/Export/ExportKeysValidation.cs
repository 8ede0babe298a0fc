/*
 * Runs the export validators in a fixed order and reports whether all of them passed. Every
 * validator throws on a failure, so a failure reaches the caller as an exception rather than as a
 * false result.
 */
using SOLROTIA.Console.Common.Business.Action.Server.Keys.Export.Validation;

namespace SOLROTIA.Console.Common.Business.Action.Server.Keys.Export
{
	public class ExportKeysValidation
	{
		public ExportKeysValidation(ExportKeysConfiguration configuration, bool isCLI)
		{
			Configuration = configuration;
			IsCLI = isCLI;
		}

		public ExportKeysConfiguration Configuration { get; set; }

		private bool IsCLI { get; set; }

		public bool ValidateArguments()
		{
			var validations = new List<Func<bool>>()
			{
				new PasswordCannotBeEmpty(Configuration).Validate,
				new PathMustNotBeNull(Configuration).Validate,
				new CheckIfRootFolderValid(Configuration).Validate
			};

			// The confirmation match check is inserted at index 1, and only for a non-CLI run that
			// is not a clear-text export. The order then becomes empty password, match, path, root
			// folder.
			if (!IsCLI && !Configuration.Arguments.AsClearTextConfig)
			{
				validations.Insert(1, new PasswordAndConfirmationMustMatch(Configuration).Validate);
			}

			// All stops at the first validator that does not return true, so the later validators
			// never run.
			return validations.All(validate => validate.Invoke());
		}
	}
}
