using System.Security.AccessControl;
using SOLROTIA.Common.Manager;

namespace SOLROTIA.Console.Common.Business.Action.Server.Install.Steps
{
  /// <summary>
  /// Grant required authentication/domain identitites List or increase right on encryption file for SOLROTIA usage. Return a boolean in case of access change has been made.
  /// </summary>
  internal class AddEncryptionFileAccessRights : AccessRightsStep
  {
    public AddEncryptionFileAccessRights(IAccessRightsConfiguration configuration) : base(configuration, true)
    {
    }

    protected override bool Run()
    {
      LogInfo("Setting rights on the encryption file...");
      // The file path comes from the installation folder.
      string encryptConfigfile = EncryptionConfigManager.GetConfigFilePath(Configuration.InstallationPath);
      // Only read access is granted to the service identities; the result reports whether any
      // access rights actually changed.
      return Grant(encryptConfigfile, FileSystemRights.Read, this.GetServiceIdentitySources());
    }
  }
}
