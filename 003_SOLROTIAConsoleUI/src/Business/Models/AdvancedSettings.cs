/*
 * Holds connection tuning options with these defaults: pool size 0 to 100, retry count 1, retry
 * interval 1, timeout 15, encrypted connection with the server certificate trusted, and PostgreSQL
 * SSL mode Require.
 */
using System.Collections.Generic;
using SOLROTIA.Console.Common.Business;

namespace SOLROTIA.Console.UI.Business.Models
{
	public class AdvancedSettings
	{
		public int MinPoolSize { get; set; }

		public List<string> CustomSqlProperties { get; set; } = new();

		public string FailoverPartner { get; set; } = string.Empty;

		public int MaxPoolSize { get; set; } = 100;

		public DatabaseSslMode PostgreSqlSslMode { get; set; } = DatabaseSslMode.Require;

		public int RetryCount { get; set; } = 1;
		
		public int RetryInterval { get; set; } = 1;

		public int Timeout { get; set; } = 15;

		public bool TrustServerCertificate { get; set; } = true;

		public bool UseEncryptedConnection { get; set; } = true;
	}
}
