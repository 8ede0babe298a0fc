/*
 * Sets the final data-at-rest encryption flag after all re-encryption has run. If the flag is
 * already on and no decryption was requested, it leaves it alone. Otherwise it writes
 * !DecryptDataAtRest, so a decryption request turns it off and an inactive instance turns it on.
 */
namespace SOLROTIA.Console.Common.Business.Action.Server.Keys.Regenerate.Steps
{
    internal class ActivateDataAtRestEncryption : TaskChainStep<RegenerateKeysConfiguration>
    {
        public ActivateDataAtRestEncryption(RegenerateKeysConfiguration configuration) : base(configuration)
        {
        }

        protected override bool Run()
        {
            if (Configuration.IsDataAtRestActivated && !Configuration.DecryptDataAtRest)
            {
                // Encryption was activated before, we only need to regenerate all the keys.
                return true;
            }

            LogInfo("Activating Data Encryption...");
            Configuration.SetDataAtRestEncryption(!Configuration.DecryptDataAtRest);

            return true;
        }
    }
}
