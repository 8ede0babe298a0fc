/*
 * Holds the key of the user returned by SaveApplicationUser.
 */
using System;

namespace SOLROTIA.Cli.ApiWrapper.Models
{
	public class UserEntity
	{
		public Guid Key { get; set; }
	}
}
