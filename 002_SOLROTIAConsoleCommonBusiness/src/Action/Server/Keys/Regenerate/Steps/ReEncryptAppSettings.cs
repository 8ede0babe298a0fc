/*
 * Loads the app settings decrypted with the current keys and saves them again encrypted with the
 * new keys, which are both set by CreateNewConfig.
 */
namespace SOLROTIA.Console.Common.Business.Action.Server.Keys.Regenerate.Steps
{
    internal class ReEncryptAppSettings : TaskChainStep<RegenerateKeysConfiguration>
    {
        public ReEncryptAppSettings(RegenerateKeysConfiguration configuration)
            : base(configuration)
        {
        }

        protected override bool Run()
        {
            LogInfo("ReEncrypting App Settings...");

            var settings = Configuration.DatabaseAdapter.GetAppSettings(Configuration.CurrentEncryptionConfig);
            Configuration.DatabaseAdapter.SaveAppSettings(settings, Configuration.NewEncryptionConfig);
            return true;
        }
    }
}
