using System;
using Daldevel.RemoteDesktopManager;

namespace SOLROTIA.Console.Common.Business.Options
{
    /// <summary>
    /// The console's saved user options (language, theme, update channel, Azure Key Vault
    /// connection), stored in the options file by OptionManager.
    /// </summary>
    [Serializable]
    public class Options : Option
    {
        public ReleaseType AutoUpdateReleaseType { get; set; }

        public string AzureKeyVaultClientId { get; set; }

        public string AzureKeyVaultTenantId { get; set; }

        public string AzureKeyVaultUri { get; set; }

        public bool EnableFormBorderEffectsInTerminalServices { get; set; }

        /// <summary>
        /// The version the user chose to skip when it was offered.
        /// </summary>
        public string SkippedVersion { get; set; }

        /// <summary>
        /// The default value means "follow the Windows setting".
        /// </summary>
        public WindowsUITheme Theme { get; set; }

        /// <summary>
        /// All members are values or strings, so the copy is independent.
        /// </summary>
        public Options Clone()
        {
            return (Options)MemberwiseClone();
        }
    }
}
