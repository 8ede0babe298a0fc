/*
 * Result flags from probing a database, filled in by
 * DatabaseManager.GetSolrotiaDatabaseInformation. DatabaseVersion stays 0 unless
 * IsSolrotiaDatabase is true.
 */
namespace SOLROTIA.Console.UI.Business.Models
{
	public class SolrotiaDatabaseInformation
	{
		public bool ContainsEncryptedData { get; set; }

		public bool CredentialsAreValid { get; set; }

		public bool DatabaseExists { get; set; }

		public int DatabaseVersion { get; set; }

		public bool HasAppSettings { get; set; }

		public bool IsSolrotiaDatabase { get; set; }
	}
}
