using System.Security.AccessControl;

namespace SOLROTIA.Console.Common.Business.Action.Server.Install.Steps;

  /// <summary>
  /// Lets the service identities read appsettings.json at the root of the installation.
  /// </summary>
  internal class SetAppSettingsAccessRights : AccessRightsStep
  {
public SetAppSettingsAccessRights(IAccessRightsConfiguration configuration) : base(configuration, true)
{
}

protected override bool Run()
{
  string appSettingsFile = Path.Combine(Configuration.InstallationPath, "appsettings.json");
  // Versions configured through web.config alone have no such file, and nothing is to be done.
  if (!File.Exists(appSettingsFile))
  {
    return true;
  }

  LogInfo("Setting rights on the appsettings.json file...");
  return Grant(appSettingsFile, FileSystemRights.Read, GetServiceIdentitySources());
}
  }
