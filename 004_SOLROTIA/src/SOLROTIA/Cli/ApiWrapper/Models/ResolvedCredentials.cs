/*
 * Pairs a credential connection identifier with its Credentials values.
 */
namespace SOLROTIA.Cli.ApiWrapper.Models
{
	public class ResolvedCredentials
	{
		public string CredentialConnectionId { get; set; }

		public Credentials Credentials { get; set; }
	}
}
