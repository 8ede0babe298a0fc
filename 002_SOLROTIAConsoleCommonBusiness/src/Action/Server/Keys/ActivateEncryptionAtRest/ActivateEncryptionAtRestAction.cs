/*
 * Builds the step chain that turns on encryption at rest. The chain checks the instance and its
 * keys, asks for confirmation, then stops the app pool and the scheduler. It re-encrypts each
 * stored table, activates at-rest encryption, restarts the services and exports a backup file. The
 * stop steps carry a matching start step, and the confirmation carries the rollback-instructions
 * step. The key check copies the current keys into NewEncryptionConfig before any re-encrypt step
 * runs.
 */
using SOLROTIA.Console.Common.Business.Action.Scheduler;
using SOLROTIA.Console.Common.Business.Action.Server.Keys.ActivateEncryptionAtRest.Steps;
using SOLROTIA.Console.Common.Business.Action.Server.Keys.Regenerate;
using SOLROTIA.Console.Common.Business.Action.Server.Keys.Regenerate.Steps;
using SOLROTIA.Console.Common.Business.Action.Steps;
using SOLROTIA.Console.Common.Business.Action.Steps.Confirm;
using Daldevel.RemoteDesktopManager.Properties;

namespace SOLROTIA.Console.Common.Business.Action.Server.Keys.ActivateEncryptionAtRest
{
	public class ActivateEncryptionAtRestAction : BaseAction<RegenerateKeysConfiguration>
	{
		public ActivateEncryptionAtRestAction(RegenerateKeysConfiguration configuration) : base(configuration)
		{ }

		/// <summary>
		/// Message for a failed activation; it asks for a manual database restore and a restart of
		/// the services.
		/// </summary>
		public override string FailedActionMessage => "Encryption at rest activation failed. Please manually restore the database and restart the app pool and scheduler service.";

		protected override BaseTaskChainStep[] CreateSteps(RegenerateKeysConfiguration configuration)
		{
			var steps = new List<BaseTaskChainStep>(new BaseTaskChainStep[]
			{
				new Message(configuration, "Activating encryption at rest..."),
				new CheckInstanceIsValid(configuration),
				new ValideInstanceForAtRestEncryptionActivation(configuration),

				new Confirm<RegenerateKeysConfiguration>(
					configuration,
					MsgResources.AreYouSureYouWantToActivateEncryptionAtRest,
					false,
					new EncryptionAtRestActivationRollbackInstructions(configuration)),

				new Regenerate.Steps.StopAppPool(configuration, new Regenerate.Steps.StartAppPool(configuration)),
				new StopSchedulerStep(configuration, false, new StartSchedulerStep(configuration, false)),
				new ReEncryptConnectionHistories(configuration),
				new ReEncryptConnections(configuration),
				new ReEncryptPersonalConnections(configuration),
				new ReEncryptConnectionHandbookHistories(configuration),
				new ReEncryptConnectionHandbooks(configuration),
			});

			// Backup jobs are only re-encrypted when the database version is 625 or higher. For
			// example, version 624 skips ReEncryptBackupJobs and 625 includes it.
			if (configuration.DatabaseAdapter.GetDatabaseVersion() >= 625)
			{
				steps.Add(new ReEncryptBackupJobs(configuration));
			}

			// The scheduler and the app pool are restarted only after
			// ActivateDataAtRestEncryption, so the services come back with activation already
			// done.
			steps.AddRange(new BaseTaskChainStep[]
			{
				new ActivateDataAtRestEncryption(configuration),
				new StartSchedulerStep(configuration, true),
				new Regenerate.Steps.StartAppPool(configuration),
				new ExportBackupFile(configuration)
			});

			steps.Add(new Message(configuration, "Encryption at rest activated"));
			// The rollback instructions are appended after the success message, so they are logged
			// on every run that reaches the end.
			steps.Add(new EncryptionAtRestActivationRollbackInstructions(configuration));

			return steps.ToArray();
		}
	}
}
