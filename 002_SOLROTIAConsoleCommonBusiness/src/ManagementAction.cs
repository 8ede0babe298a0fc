using System;

namespace SOLROTIA.Console.Common.Business
{
    /// <summary>
    /// Management commands the console can perform; the names are bound by the code that dispatches
    /// on them.
    /// </summary>
    public enum ManagementAction
    {
        /// <summary>
        /// The upgrade SOLROTIA action.
        /// </summary>
        UpgradeSOLROTIA,

        /// <summary>
        /// The import key action.
        /// </summary>
        ImportKey,

        /// <summary>
        /// The export key action.
        /// </summary>
        ExportKey,

        /// <summary>
        /// The install scheduler action.
        /// </summary>
        InstallScheduler,

        /// <summary>
        /// The configure console action.
        /// </summary>
        ConfigureConsole,

        /// <summary>
        /// The configure security provider passphrase.
        /// </summary>
        ConfigureSecurityProviderPassphrase
    }
}
