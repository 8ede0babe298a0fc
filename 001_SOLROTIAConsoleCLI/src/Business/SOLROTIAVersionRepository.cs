/*
 * Fetches the setup package and the latest published version by passing fixed values to a new
 * VersionRepositoryHelper on each call. The download uses a URL suffix and the version lookup uses
 * a tag.
 */
using Daldevel.RemoteDesktopManager.Business;
using SOLROTIA.Console.CLI.Business.Helper;
using System;

namespace SOLROTIA.Console.CLI.Business
{
    public class SOLROTIAVersionRepository
    {
        private const string SetupDownloadUrlSuffix = "RDMS/BRAROVANSetup.zip";
        private const string Tag = "RDMS";

        public SOLROTIAVersionRepository()
        {
        }

        public void DownloadZipFile(string destinationPath) => new VersionRepositoryHelper().DownloadZipFile(SetupDownloadUrlSuffix, destinationPath);

        public Version GetVersionNumber() => new VersionRepositoryHelper().GetVersionNumber(Tag);
    }
}
