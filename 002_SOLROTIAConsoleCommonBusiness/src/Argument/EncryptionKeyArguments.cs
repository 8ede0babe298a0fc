/*
 * Carries the options of an encryption-key command: a backup file path and password, a quiet flag,
 * and one flag for each kind of key to leave out.
 */
namespace SOLROTIA.Console.Common.Business.Argument
{
    public class EncryptionKeyArguments : SOLROTIACommandArguments
    {
        public string FilePath { get; set; }
        public string Password { get; set; }
        public bool Quiet { get; set; }
        public bool SkipAttachmentKey { get; set; }
        public bool SkipLoginKey { get; set; }
        public bool SkipPasswordKey { get; set; }
        public bool SkipSecurityProviderKey { get; set; }
        public bool SkipTokenKey { get; set; }
        public bool SkipDataEncryptionKey { get; set; }
    }
}
