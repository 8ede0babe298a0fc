/*
 * Throws InvalidCommandArgumentException when the current instance information is not valid. It
 * never returns false, only true or an exception.
 */
using SOLROTIA.Console.Common.Business.Action.Server.Keys.Export;
using SOLROTIA.Console.Common.Business.Exceptions;

namespace SOLROTIA.Console.Common.Business.Action.Server.Keys.Export.Validation
{
	class CheckIfRootFolderValid
	{
		public CheckIfRootFolderValid(ExportKeysConfiguration configuration)
		{
			Configuration = configuration;
		}

		public ExportKeysConfiguration Configuration { get; set; }

		public bool Validate()
		{
			if (!Configuration.CurrentInstanceInformation.IsValid)
			{
				throw new InvalidCommandArgumentException("Invalid Daldevel Server root folder");
			}

			return true;
		}
	}
}
