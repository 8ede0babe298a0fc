/*
 * Property bag that extends the shared installation-path arguments with a file path, a password
 * and five Skip flags; all of them default to null or false.
 */
using System;
using SOLROTIA.Cli.Parser;

namespace SOLROTIA.Console.CLI.Command
{
    class EncryptionKeyArguments : SOLROTIACommandArguments
    {
        public string FilePath { get; set; }
        public string Password { get; set; }

        public bool SkipAttachmentKey { get; set; }
        public bool SkipLoginKey { get; set; }
        public bool SkipPasswordKey { get; set; }
        public bool SkipSecurityProviderKey { get; set; }
        public bool SkipTokenKey { get; set; }
    }
}
