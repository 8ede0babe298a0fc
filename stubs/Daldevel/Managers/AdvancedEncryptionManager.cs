// Stand-in for the maker's library (Daldevel.RemoteDesktopManager.Managers): the same encryption as UnsafeAdvancedEncryptionManager.
namespace Daldevel.RemoteDesktopManager.Managers
{
    public static class AdvancedEncryptionManager
    {
        public static string AdvancedDecrypt(string value, byte[] key)
        {
            return UnsafeAdvancedEncryptionManager.AdvancedDecrypt(value, key);
        }
    }
}
