/*
 * Validates the installation source. A local zip path, when given, must exist; otherwise any
 * release type given must name a ReleaseType value.
 */
using SOLROTIA.Console.Common.Business.Helper;
using Daldevel.RemoteDesktopManager.Properties;
using System;
using System.IO;

namespace SOLROTIA.Console.Common.Business.Action.Server.Install.Validation
{
	internal class InstallationSource : BaseValidation
	{
		public InstallationSource(InstallConfiguration configuration) : base(configuration) { }

		public override bool Validate()
		{
			var usingLocalZip = !string.IsNullOrEmpty(Arguments.SourceZipPath);
			if (usingLocalZip && !File.Exists(Arguments.SourceZipPath))
			{
				LogError(string.Format(MsgResources.UnableToFindTheFileX, Arguments.SourceZipPath));
				return false;
			}
			// Release type parsing ignores case, and a blank release type is accepted.
			if (!usingLocalZip && !string.IsNullOrWhiteSpace(Arguments.ReleaseType) && !Enum.TryParse(Arguments.ReleaseType, true, out ReleaseType _))
			{
				LogError(MsgResources.ReleaseTypeDoesntExists);
				return false;
			}

			return true;
		}
	}
}
