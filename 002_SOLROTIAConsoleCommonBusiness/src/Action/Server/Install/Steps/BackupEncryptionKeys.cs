using SOLROTIA.Common.Manager;
using Daldevel.Utils;
using System;
using System.IO;
using Daldevel.Server.EncryptionConfiguration.Models;

namespace SOLROTIA.Console.Common.Business.Action.Server.Install.Steps
{
    internal class BackupEncryptionKeys : InstallStep
    {
        public BackupEncryptionKeys(InstallConfiguration configuration, bool neverFails = false, InstallStep rollbackStep = null)
            : base(configuration, neverFails, rollbackStep)
        {
        }

        protected override bool Run()
        {
            // Nothing is backed up when the existing database is already SOLROTIA, and the step counts
            // as successful.
            if (Configuration.ExistingDatabaseIsSolrotia)
            {
                return true;
            }

            LogInfo("Creating backup encryption keys file...");
            string cfgPath = Configuration.Arguments.GetSolrotiaFullPath();
            if (cfgPath == null)
            {
                return false;
            }

            string backupPath = FileUtils.GetFullPath(Configuration.Arguments.BackupEncryptionKeysPath);

            // Ensure directory of the file exists.
            if (Path.HasExtension(backupPath))
            {
                FileUtils.EnsureDirectoryExists(Path.GetDirectoryName(backupPath));
            }
            else
            {
                FileUtils.EnsureDirectoryExists(backupPath);
            }

            try
            {
                EncryptionConfigManager.ExportKeysToFile(cfgPath, BuildBackupFilePath(backupPath), Configuration.Arguments.BackupEncryptionKeysPassword, new EncryptionKeysExportInfo());
            }
            catch (UnauthorizedAccessException)
            {
                // Only an access failure is reported here; other exceptions from the export
                // propagate.
                LogError($"Unable to write file : {Configuration.Arguments.BackupEncryptionKeysPath}\\EncryptionKeys.bin.");
                return false;
            }

            LogDone();

            return true;
        }

        /// <summary>
        /// Increment the file count of the given file path. 
        /// 
        /// The file count will always be a positive integer starting at (1) and incremented if the the EncryptionKeys(1).bin file already exists.
        /// 
        /// If EncryptionKeys(1).bin exists -> EncryptionKeys(2).bin
        /// If EncryptionKeys(2).bin exists -> EncryptionKeys(3).bin. 
        /// etc.
        /// </summary>
        /// <param name="path">The full path of the file, the file extension inclued. It will not check if the file already exists.</param>
        /// <returns>The incremented file path with the extension file count.</returns>
        private static string IncrementFileCount(string path)
        {
            // The search pattern is the base name followed by "*", so any file whose name starts
            // with that base name is scanned.
            var directoryFileToAlter = Directory.GetFiles(Path.GetDirectoryName(path) ?? string.Empty, Path.GetFileNameWithoutExtension(path) + "*");

            int maxFileCount = 0;
            foreach (var file in directoryFileToAlter)
            {
                // Only the last parenthesised number in each matched name counts, so
                // "EncryptionKeys(3).bin" gives 3; names without one, or with non-numeric text
                // between the parentheses, are skipped.
                int posOfOParenthesis = file.LastIndexOf("(", StringComparison.OrdinalIgnoreCase);
                int posOfCParenthesis = file.LastIndexOf(")", StringComparison.OrdinalIgnoreCase);
                if (posOfOParenthesis != -1 && posOfCParenthesis != -1 && int.TryParse(file.Substring(posOfOParenthesis + 1, (posOfCParenthesis - posOfOParenthesis) - 1), out int fileCount))
                {
                    maxFileCount = maxFileCount >= fileCount ? maxFileCount : fileCount;
                }
            }

            // The next number is the highest found plus one, so a gap is never refilled: with (1)
            // and (5) present, the result is "EncryptionKeys(6)". The extension is added by the
            // caller.
            return $"{Path.GetFileNameWithoutExtension(path)}({maxFileCount + 1})";
        }

        private string BuildBackupFilePath(string path)
        {
            // Default name for backup encryption key file.
            if (!Path.HasExtension(path))
            {
                path = Path.Combine(path, "EncryptionKeys.bin");
            }
            // The plain file name is used only while it does not exist yet; after that a numbered
            // name is built, so an earlier backup is not overwritten.
            if (File.Exists(path))
            {
                path = Path.Combine(Path.GetDirectoryName(path) ?? string.Empty, IncrementFileCount(path) + Path.GetExtension(path));
            }

            return path;
        }
    }
}
