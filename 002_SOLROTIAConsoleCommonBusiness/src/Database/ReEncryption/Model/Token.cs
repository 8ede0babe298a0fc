/*
 * Holds one session token loaded for re-encryption: its owner's username, creation date and token
 * info entity. The references are fixed, but the entity's fields can still be changed.
 */
using System;
using Daldevel.RemoteDesktopManager.Business.Entities;

namespace SOLROTIA.Console.Common.Business.Database.ReEncryption.Model
{
	internal class Token
	{
		public Token(string username, DateTime creationDate, RDMOTokenInfoEntity tokenInfo)
		{
			Username = username;
			CreationDate = creationDate;
			TokenInfo = tokenInfo;
		}

		public DateTime CreationDate { get; }

		public RDMOTokenInfoEntity TokenInfo { get; }

		public string Username { get; }

		public override string ToString() => $"Token Username: {Username} Creation Date: {CreationDate}";
	}
}
