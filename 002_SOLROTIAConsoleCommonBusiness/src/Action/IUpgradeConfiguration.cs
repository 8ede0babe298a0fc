using System.Collections.Generic;
using SOLROTIA.Console.Common.Business.Models;

namespace SOLROTIA.Console.Common.Business.Action;

/// <summary>
/// Configuration of the steps that back up, replace and restore an installation's files.
/// </summary>
public interface IUpgradeConfiguration : IActionConfiguration
{
    IEnumerable<BackupConfigurationFile> ConfigurationBackupFiles { get; }

    string InstallationPath { get; }

    TempFolderConfiguration TempFolder { get; }
}
