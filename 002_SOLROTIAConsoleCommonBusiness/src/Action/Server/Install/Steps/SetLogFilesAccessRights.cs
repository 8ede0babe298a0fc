using System.Security.AccessControl;

namespace SOLROTIA.Console.Common.Business.Action.Server.Install.Steps;

  /// <summary>
  /// Lets the web application's identities write the log files it keeps in App_Data.
  /// </summary>
  internal class SetLogFilesAccessRights : AccessRightsStep
  {
public SetLogFilesAccessRights(IAccessRightsConfiguration configuration) : base(configuration, true)
{
}

protected override bool Run()
{
  string appDataPath = Path.Combine(Configuration.InstallationPath, InstallConfiguration.AppDataFolder);
  // A new installation has no log file yet; the application creates them under the folder's
  // own rights.
  if (!Directory.Exists(appDataPath))
  {
    return true;
  }

  bool result = true;
  foreach (string logFile in Directory.GetFiles(appDataPath, "*.log", SearchOption.TopDirectoryOnly))
  {
    LogInfo($"Setting rights on the log file '{Path.GetFileName(logFile)}'...");
    // Every file is tried even after a failure; the step reports whether all were set.
    result &= Grant(logFile, FileSystemRights.Modify, GetWebIdentitySources());
  }

  return result;
}
  }
