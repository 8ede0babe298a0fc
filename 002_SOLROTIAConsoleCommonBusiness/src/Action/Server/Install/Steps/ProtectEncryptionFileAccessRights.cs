using System.Collections.Generic;
using System.Linq;
using System.Security.AccessControl;
using System.Security.Principal;
using SOLROTIA.Common.Manager;

namespace SOLROTIA.Console.Common.Business.Action.Server.Install.Steps;

  /// <summary>
  /// Replaces the encryption file's access list with a protected one: nothing inherited from the
  /// folder, full control for SYSTEM and the administrators, read for the service identities.
  /// </summary>
  internal class ProtectEncryptionFileAccessRights : AccessRightsStep
  {
public ProtectEncryptionFileAccessRights(IAccessRightsConfiguration configuration) : base(configuration, true)
{
}

protected override bool Run()
{
  LogInfo("Protecting the encryption file...");
  string encryptConfigfile = EncryptionConfigManager.GetConfigFilePath(Configuration.InstallationPath);
  if (!File.Exists(encryptConfigfile))
  {
    LogWarning($"The encryption file '{encryptConfigfile}' does not exist.");
    return false;
  }

  // Every service identity must resolve first: a protected list without one of them would
  // lock that service out of the keys.
  if (!TryResolveServiceIdentities(out List<SecurityIdentifier> identities))
  {
    LogError($"The access rights of '{encryptConfigfile}' were left unchanged.");
    return false;
  }

  var fileSecurity = new FileSecurity();
  fileSecurity.SetAccessRuleProtection(true, false);
  fileSecurity.AddAccessRule(new FileSystemAccessRule(new SecurityIdentifier(WellKnownSidType.LocalSystemSid, null), FileSystemRights.FullControl, AccessControlType.Allow));
  fileSecurity.AddAccessRule(new FileSystemAccessRule(new SecurityIdentifier(WellKnownSidType.BuiltinAdministratorsSid, null), FileSystemRights.FullControl, AccessControlType.Allow));
  foreach (SecurityIdentifier identity in identities.Distinct())
  {
    fileSecurity.AddAccessRule(new FileSystemAccessRule(identity, FileSystemRights.Read, AccessControlType.Allow));
  }

  new FileInfo(encryptConfigfile).SetAccessControl(fileSecurity);
  LogDone();
  return true;
}
  }
