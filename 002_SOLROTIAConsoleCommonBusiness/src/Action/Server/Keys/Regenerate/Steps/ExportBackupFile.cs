/*
 * Optionally writes the instance's keys to a password-protected backup file and logs its full
 * path.
 */
using SOLROTIA.Common.Manager;
using System;
using System.IO;

namespace SOLROTIA.Console.Common.Business.Action.Server.Keys.Regenerate.Steps
{
    public class ExportBackupFile : TaskChainStep<RegenerateKeysConfiguration>
    {
        public ExportBackupFile(RegenerateKeysConfiguration configuration)
            : base(configuration, true)
        {
        }

        protected override bool Run()
        {
            // A null path means no export was requested.
            if (Configuration.Arguments.FilePath == null)
            {
                return true;
            }

            LogInfo("Exporting keys backup file....");
            // An empty or blank path falls back to this default relative name.
            string filePath = string.IsNullOrWhiteSpace(Configuration.Arguments.FilePath) ? "EncryptionKeys.bin" : Configuration.Arguments.FilePath;
            EncryptionConfigManager.ExportKeysToFile(Configuration.CurrentInstanceInformation.InstallationPath, filePath, Configuration.Arguments.Password, true);
            // FileInfo resolves a relative name against the current directory, so the log shows
            // where the file actually landed.
            FileInfo file = new FileInfo(filePath);
            Logger.LogInfo(String.Concat("Keys exported in ", file.FullName));
            return true;
        }
    }
}
