/*
 * Re-encrypts secure messages with TokenStorageKey. The Subject and the Content of each message
 * are both passed through the context's secure-message re-encryption, the message object is
 * changed in place, and the message is identified by its Id.
 */
using SOLROTIA.Console.Common.Business.Database.ReEncryption.Model;

namespace SOLROTIA.Console.Common.Business.Action.Server.Keys.Regenerate.Steps
{
	class ReEncryptSecureMessages : BaseReEncryptStep<SecureMessage>
	{
		public ReEncryptSecureMessages(RegenerateKeysConfiguration configuration) : base(
			configuration,
			configuration.DatabaseAdapter.GetSecureMessages,
			configuration.DatabaseAdapter.SaveSecureMessages,
			c => c.TokenStorageKey)
		{ }

		protected override string StartMessage => "ReEncrypting Secure Messages...";

		protected override object GetEntryId(SecureMessage data)
		{
			return data.Id;
		}

		protected override SecureMessage ReEncrypt(SecureMessage originalData, ReEncryptionContext<SecureMessage> context)
		{
			originalData.Subject = context.ReEncryptSecureMessage(originalData.Subject);
			originalData.Content = context.ReEncryptSecureMessage(originalData.Content);

			return originalData;
		}
	}
}
