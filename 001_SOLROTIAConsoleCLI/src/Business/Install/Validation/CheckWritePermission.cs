/*
 * Validation that checks, through InstallationHelper, that both the installation folder and the
 * backup keys folder can be written to, and logs which folder failed.
 */
using SOLROTIA.Console.CLI.Business.Helper;
using SOLROTIA.Console.Common.Business.Argument;
using SOLROTIA.Console.Common.Business.Helper.Log;

namespace SOLROTIA.Console.CLI.Business.Install.Validation
{
  internal class CheckWritePermission
  {
    protected InstallArguments Arguments { get; }

    private ILogger Logger { get; }

    public CheckWritePermission(ILogger logger, InstallArguments installArguments)
    {
      Logger = logger;
      Arguments = installArguments;
    }

    public bool Validate()
    {
      // Each check creates an AppData folder under its path and leaves that folder in place;
      // DeleteTemporaryData later removes the one under the backup path.
      InstallationHelper helper = new InstallationHelper();

      //CHECK WRITE PERMISSION ON INSTALLATION FOLDER
      if (!helper.CheckWritePermission(Arguments.GetSolrotiaFullPath()))
      {
        Logger.LogError("Ensure that you have write permission to the folder '" + Arguments.GetSolrotiaFullPath() + "'");
        // The first failure returns at once, so the backup folder is checked only if the
        // installation folder passed.
        return false;
      }

      //CHECK WRITE PERMISSION ON BACKUP ENCRYPTION FOLDER
      if (!helper.CheckWritePermission(Arguments.BackupEncryptionKeysPath))
      {
        Logger.LogError("Ensure that you have write permission to the folder '" + Arguments.BackupEncryptionKeysPath + "'");
        return false;
      }

      return true;
    }
  }
}
