namespace SOLROTIA.Console.Common.Business.Action.Server.Install.Steps;

  /// <summary>
  /// Sets the rights of a freshly generated encryption file: it gets the protected access list of
  /// ProtectEncryptionFileAccessRights directly (read for the service identities, nothing
  /// inherited), where an upgrade first adds the read rights and then protects the file.
  /// </summary>
  internal class SetEncryptionFileAccessRights : ProtectEncryptionFileAccessRights
  {
public SetEncryptionFileAccessRights(IAccessRightsConfiguration configuration) : base(configuration)
{
}
  }
