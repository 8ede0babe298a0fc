/*
 * Downloads the recording server archive to the temp download path unless ZipFilePath already
 * points at an existing file. Because ZipFilePath falls back to that same path, a user archive or
 * an earlier download skips this, and ExtractFiles reads whatever ZipFilePath returns.
 */
using SOLROTIA.Console.CLI.Business.RecordingServer;
using SOLROTIA.Console.CLI.Business.RecordingServer.InstallRecordingServer;
using SOLROTIA.Console.Common.Business.Exceptions;
using SOLROTIA.Console.Common.Business.Helper;
using System;
using System.IO;
using System.IO.Compression;
using Daldevel.Utils;

namespace SOLROTIA.Console.CLI.Business.RecordingServer.InstallRecordingServer.Steps
{
    internal class DownloadLatestVersion : InstallRecordingServerStep
    {
        public DownloadLatestVersion(InstallRecordingServerConfiguration config, TaskChainStep rollbackStep = null)
            : base(config, false, rollbackStep)
        { }

        protected override bool Run()
        {
            if (string.IsNullOrWhiteSpace(Configuration.ZipFilePath) || !File.Exists(Configuration.ZipFilePath))
            {
                LogInfo("Downloading recording server file...");
                new SOLROTIAVersionRepository().DownloadZipFile(Configuration.DownloadedInstallFile);
                LogDone();
            }

            return true;
        }
    }
}
