// Stand-in for the maker's library (Daldevel.RemoteDesktopManager.Properties): the StaticResources resources (fixed names), a short English text for each member the parts use.
namespace Daldevel.RemoteDesktopManager.Properties
{
    public static class StaticResources
    {
        public static System.Resources.ResourceManager ResourceManager { get; } = new ResourceManagerOverClass(typeof(StaticResources));

        public static string AzureKeyVault => "Azure key vault";
        public static string DaldevelGateway => "Daldevel Gateway";
        public static string Url => "URL";
    }
}
