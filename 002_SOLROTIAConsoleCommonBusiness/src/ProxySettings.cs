/*
 * Holds proxy connection settings: address, credentials and how they are supplied, and whether
 * local addresses skip the proxy, which defaults to true.
 */
using Daldevel.RemoteDesktopManager;

namespace SOLROTIA.Console.Common.Business
{
    public class ProxySettings
    {
        public string? Address { get; set; }

        public string? Domain { get; set; }

        public string? Password { get; set; }

        public ProxyCredentialSettingType ProxyCredentialSettingType { get; set; }

        public string? UserName { get; set; }

        public bool BypassOnLocal { get; set; } = true;
    }
}
