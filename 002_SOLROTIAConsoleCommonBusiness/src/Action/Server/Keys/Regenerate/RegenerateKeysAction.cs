/*
 * Builds the ordered list of steps that regenerate an instance's encryption keys. It validates the
 * instance and arguments, asks for confirmation, stops the app pool and scheduler, and logs users
 * off. It then creates the new key set and re-encrypts each kind of stored secret from the current
 * keys to the new ones. It finishes by saving app settings and the data-at-rest flag, optionally
 * exporting a key backup, and restarting services. The order matters: every re-encryption step
 * reads both configs that CreateNewConfig fills in, so they must come after it.
 */
using SOLROTIA.Console.Common.Business.Action.Scheduler;
using SOLROTIA.Console.Common.Business.Action.Server.Keys.Regenerate.Steps;
using SOLROTIA.Console.Common.Business.Action.Steps;
using SOLROTIA.Console.Common.Business.Action.Steps.Confirm;
using Daldevel.RemoteDesktopManager.Properties;
using System.Collections.Generic;

namespace SOLROTIA.Console.Common.Business.Action.Server.Keys.Regenerate
{
    public class RegenerateKeysAction : BaseAction<RegenerateKeysConfiguration>
    {
        public RegenerateKeysAction(
            RegenerateKeysConfiguration configuration)
            : base(configuration)
        {
        }

        /// <summary>
        /// Shown when the chain fails part way, since by then some rows may already be saved under
        /// the new keys.
        /// </summary>
        public override string FailedActionMessage => "Encryption Keys Regeneration failed. Please manually restore the database and restart the app pool and scheduler service.";

        /// <summary>
        /// The returned array follows the list order exactly; the steps share state only through
        /// the configuration object passed to each of them.
        /// </summary>
        protected override BaseTaskChainStep[] CreateSteps(RegenerateKeysConfiguration configuration)
        {
            List<BaseTaskChainStep> steps = new List<BaseTaskChainStep>()
            {
                new Message(configuration, "Regenerating encryption keys..."),
                new CheckInstanceIsValid(configuration),
                new ValidateRegenerationArguments(configuration),
                new Confirm<RegenerateKeysConfiguration>(configuration, MsgResources.ChangingEncryptionKeysYesNo, false),
                new Steps.StopAppPool(configuration, new Steps.StartAppPool(configuration)),
                new StopSchedulerStep(configuration, false, new StartSchedulerStep(configuration, false)),
                new LogOffAllUsers(configuration, false),
                new CreateNewConfig(configuration, new RegenerateKeysRollbackProcedureMessage(configuration)),
                new ReEncryptPamCredentials(configuration),
                new ReEncryptPamFolders(configuration),
                new ReEncryptPamOtpTemplates(configuration),
                new ReEncryptPamPasswordHistories(configuration),
                new ReEncryptPamScriptConfiguration(configuration),
                new ReEncryptPamSshJitTemplate(configuration),
                new ReEncryptConsolePassword(configuration),
                new ReEncryptAttachments(configuration),
                new ReEncryptConnectionHistories(configuration),
                new ReEncryptConnections(configuration),
                new ReEncryptPersonalConnections(configuration),
                new ReEncryptConnectionHandbookHistories(configuration),
                new ReEncryptConnectionHandbooks(configuration),
                new ReEncryptAccountDiscoveryResults(configuration),
                new ReEncryptSecureMessages(configuration),
                new ReEncryptSecureAttachments(configuration),
                new ReEncryptDaldevelGatewayKeys(configuration),
                new ReEncryptDomainConfigurationPassword(configuration)
            };
            
            // Backup jobs are re-encrypted only from database version 625 upward; for example,
            // version 624 goes straight from the domain configuration password to the app
            // settings.
            if (configuration.DatabaseAdapter.GetDatabaseVersion() >= 625)
            {
                steps.Add(new ReEncryptBackupJobs(configuration));
            }

            // App settings are re-encrypted before the data-at-rest flag is set, because both
            // write app settings with NewEncryptionConfig.
            steps.AddRange(new BaseTaskChainStep[]
            {
                new ReEncryptAppSettings(configuration),
                new ActivateDataAtRestEncryption(configuration),
                new ExportBackupFile(configuration), 
                new StartSchedulerStep(configuration, true), 
                new Steps.StartAppPool(configuration)
            });

            steps.Add(new Message(configuration, "Regenerate keys operation completed"));
            steps.Add(new RegenerateKeysRollbackProcedureMessage(configuration));

            return steps.ToArray();
        }
    }
}
