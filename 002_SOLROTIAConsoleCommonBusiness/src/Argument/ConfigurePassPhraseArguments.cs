using System;
using System.Security;

namespace SOLROTIA.Console.Common.Business.Argument
{
    /// <summary>
    /// Modify the Pass phrase used by the store encryption keys.
    /// </summary>
    public class ConfigurePassPhraseArguments : SOLROTIACommandArguments
    {
        /// <summary>
        /// gets or sets the new passPrhase
        /// </summary>
        public SecureString PassPhrase { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [quiet] (All confirmation will be bypassed).
        /// </summary>
        public bool Quiet { get; set; }
    }
}
