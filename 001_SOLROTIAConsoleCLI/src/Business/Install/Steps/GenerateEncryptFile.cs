using System.IO;
using System.Linq;
using System.Security.AccessControl;
using System.Security.Principal;
using Daldevel.RemoteDesktopManager.Managers;

namespace SOLROTIA.Console.CLI.Business.Install.Steps
{
  /// <summary>
  /// Install step that generates the encryption file in the site folder and then restricts its
  /// permissions. The file stops inheriting rules from its parent and loses all of its own rules.
  /// It then gets full control for the installing account and read access for Network Service.
  /// </summary>
  internal class GenerateEncryptFile : InstallStep
  {
    public GenerateEncryptFile(InstallConfiguration configuration, bool neverFails = false, InstallStep rollbackStep = default) : base(configuration, neverFails, rollbackStep)
    {
    }

    protected override bool Run()
    {
      LogInfo("Generating encryption file...");
      EncryptionConfigManager.GenerateEncryptionFile(Configuration.InstallArguments.GetSolrotiaFullPath());

      RestrictEncrytionFileAccess();

      LogDone();
      return true;
    }

    private static void AddCurrentUser(FileSecurity security)
    {
      security.AddAccessRule(new FileSystemAccessRule(WindowsIdentity.GetCurrent().User, FileSystemRights.FullControl, AccessControlType.Allow));
    }

    private static void AddIISUser(FileSecurity security)
    {
      security.AddAccessRule(new FileSystemAccessRule(new SecurityIdentifier(WellKnownSidType.NetworkServiceSid, null), FileSystemRights.Read, AccessControlType.Allow));
    }

    private static void RemovePreviousAccess(FileSecurity security)
    {
      foreach (var accessRule in security.GetAccessRules(true, true, typeof(SecurityIdentifier)).OfType<FileSystemAccessRule>())
      {
        security.RemoveAccessRule(accessRule);
      }
    }

    private void RestrictEncrytionFileAccess()
    {
      var file = EncryptionConfigManager.GetConfigFilePath(Configuration.InstallArguments.GetSolrotiaFullPath());
      var security = File.GetAccessControl(file);

      //No inheritance (remove permissions from parent)
      security.SetAccessRuleProtection(true, false);

      RemovePreviousAccess(security);

      AddCurrentUser(security);
      AddIISUser(security);

      // No change reaches the disk until the security object is written back here.
      File.SetAccessControl(file, security);
    }
  }
}
