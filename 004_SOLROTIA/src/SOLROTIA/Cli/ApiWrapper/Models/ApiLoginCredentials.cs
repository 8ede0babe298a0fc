/*
 * Holds a server address, user name and password, with an optional token and a session key as
 * bytes.
 */
using System;

namespace SOLROTIA.Cli.ApiWrapper.Models
{
	public class ApiLoginCredentials
	{
		public string Password { get; set; }

		public string Server { get; set; }

		public byte[] SessionKey { get; set; }

		public Guid? Token { get; set; }

		public string Username { get; set; }
	}
}
