/*
 * Login reply data: a message, a result code, and the token that Login copies into the client.
 */
using System;

using SOLROTIA.Cli.ApiWrapper.Enums;

namespace SOLROTIA.Cli.ApiWrapper.Models
{
	public class LoginEntity
	{
		public string Message {get; set; }

		public ServerLoginResult Result {get; set; }
	
		public Guid TokenId {get; set; }
	}
}
