/*
 * Groups a domain, user name and password as plain settable properties.
 */
using System.Security.AccessControl;

namespace SOLROTIA.Cli.ApiWrapper.Models
{
	public class Credentials
	{
		public string Domain { get; set; }

		public string Password { get; set; }

		public string Username { get; set; }
	}
}
