/*
 * Login details sent by Login, which fills Client, Password, Platform and Version and leaves
 * SafePassword and SafeSessionKey unset.
 */
namespace SOLROTIA.Cli.ApiWrapper.Models
{
	public class LoginParameters
	{
		public string Client { get; set; }

		public string Password { get; set; }

		public string Platform { get; set; }

		public string SafePassword { get; set; }

		public string SafeSessionKey { get; set; }

		public string Version { get; set; }
	}
}
