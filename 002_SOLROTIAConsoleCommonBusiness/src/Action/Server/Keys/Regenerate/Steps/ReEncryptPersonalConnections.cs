/*
 * Re-encrypts personal connections. It gives the base step the adapter's get and save methods,
 * selects DataEncryptionKey from the configuration and passes the value 100. Each entry is
 * identified by its Guid, and its Data string is re-encrypted with the context's crypto method.
 */
using SOLROTIA.Console.Common.Business.Database.ReEncryption.Model;
using Daldevel.Server.EncryptionConfiguration.Models;

namespace SOLROTIA.Console.Common.Business.Action.Server.Keys.Regenerate.Steps
{
	class ReEncryptPersonalConnections : ReEncryptDataAtRestStep<SimpleReEncryptionData<Guid, string>>
	{
		public ReEncryptPersonalConnections(RegenerateKeysConfiguration configuration) : base(
			configuration,
			configuration.DatabaseAdapter.GetPersonnalConnections,
			configuration.DatabaseAdapter.SavePersonnalConnections,
			c => c.DataEncryptionKey,
			100)
		{ }

		protected override string StartMessage => "ReEncrypting Personnal Connections...";

		protected override object GetEntryId(SimpleReEncryptionData<Guid, string> data)
		{
			return data.Id;
		}

		protected override SimpleReEncryptionData<Guid, string> ReEncrypt(SimpleReEncryptionData<Guid, string> originalData, ReEncryptionContext<SimpleReEncryptionData<Guid, string>> context)
		{
			// The entry is changed in place, and that same object is returned for saving.
			originalData.Data = context.ReEncryptValueWithCrypto(originalData.Data);

			return originalData;
		}
	}
}
