/*
 * Throws when the installation path of the current instance is null, with a tip to provide the
 * server path. An empty path is not null and passes this check.
 */
using SOLROTIA.Console.Common.Business.Action.Server.Keys.Export;
using SOLROTIA.Console.Common.Business.Exceptions;

namespace SOLROTIA.Console.Common.Business.Action.Server.Keys.Export.Validation
{
	class PathMustNotBeNull
	{
		public PathMustNotBeNull(ExportKeysConfiguration configuration)
		{
			Configuration = configuration;
		}

		public ExportKeysConfiguration Configuration { get; set; }

		public bool Validate()
		{
			if (Configuration.CurrentInstanceInformation.InstallationPath == null)
			{
				throw new SolrotiaRootFolderCannotBeNullException { ResolutionTip = "Provide the Daldevel Server path argument." };
			}

			return true;
		}
	}
}
