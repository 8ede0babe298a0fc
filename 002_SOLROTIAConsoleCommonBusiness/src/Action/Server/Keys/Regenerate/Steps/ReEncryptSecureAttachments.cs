/*
 * Re-encrypts secure attachments through BaseReEncryptStep, using the adapter's get and save
 * methods and TokenStorageKey as the selected key. Each entry's Data string goes through the
 * context's secure-message re-encryption and is written back on the same object.
 */
using SOLROTIA.Console.Common.Business.Database.ReEncryption.Model;

namespace SOLROTIA.Console.Common.Business.Action.Server.Keys.Regenerate.Steps
{
	class ReEncryptSecureAttachments : BaseReEncryptStep<SimpleReEncryptionData<Guid, string>>
	{
		public ReEncryptSecureAttachments(RegenerateKeysConfiguration configuration) : base(
			configuration,
			configuration.DatabaseAdapter.GetSecureAttachments,
			configuration.DatabaseAdapter.SaveSecureAttachments,
			c => c.TokenStorageKey
			)
		{ }

		protected override string StartMessage => "ReEncrypting Secure Attachments...";

		protected override object GetEntryId(SimpleReEncryptionData<Guid, string> data)
		{
			return data.Id;
		}

		protected override SimpleReEncryptionData<Guid, string> ReEncrypt(SimpleReEncryptionData<Guid, string> originalData, ReEncryptionContext<SimpleReEncryptionData<Guid, string>> context)
		{
			originalData.Data = context.ReEncryptSecureMessage(originalData.Data);

			return originalData;
		}
	}
}
