/*
 * ServerInformation is the reply ValidateUrl asks for: Azure AD sign-in settings, a version and a
 * public key. PublicKey starts its exponent and modulus as empty strings rather than null.
 */
namespace SOLROTIA.Cli.ApiWrapper.Models
{
	public class PublicKey
	{
		public PublicKey()
		{
			Exponent = string.Empty;
			Modulus = string.Empty;
		}

		public string Exponent { get; set; }

		public string Modulus { get; set; }
	}

	public class ServerInformation
	{
		public string AzureADClientIDWeb { get; set; }

		public string AzureADTenantID { get; set; }

		public bool HasAuthenticationAzureAD { get; set; }

		public PublicKey PublicKey { get; set; }

		public string Version { get; set; }
	}
}
