// Stand-in for the maker's library (Daldevel.RemoteDesktopManager.Properties): the BusinessResources resources (names of business operations), a short English text for each member the parts use.
namespace Daldevel.RemoteDesktopManager.Properties
{
    public static class BusinessResources
    {
        public static System.Resources.ResourceManager ResourceManager { get; } = new ResourceManagerOverClass(typeof(BusinessResources));

        public static string EncryptionKeysOperation_Regenerate => "Regenerate encryption keys";
    }
}
