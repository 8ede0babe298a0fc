/*
 * Re-encrypts the safe session key of each stored session token during key regeneration. It hands
 * the database adapter's token read and save methods to the shared re-encryption base step, which
 * works in batches of 100. The class overrides ReEncrypt to change one token and GetEntryId to
 * identify one. Tokens are identified by a TokenId value that compares creation date and username.
 */
using Daldevel.Server.EncryptionConfiguration.Models;
using SOLROTIA.Console.Common.Business.Action.Server.Keys.Regenerate.Steps;
using System;
using System.Data.SqlClient;
using SOLROTIA.Console.Common.Business.Database.ReEncryption.Model;
using Daldevel.Utils;

namespace SOLROTIA.Console.Common.Business.Action.Server.Keys.Regenerate.Steps
{
	internal class ReEncryptTokens : BaseReEncryptStep<Business.Database.ReEncryption.Model.Token>
	{
		/// <summary>
		/// Passes the base step the token read and save methods, a selector picking
		/// TokenStorageKey, and a batch size of 100.
		/// </summary>
		public ReEncryptTokens(RegenerateKeysConfiguration configuration)
			: base(configuration,
					configuration.DatabaseAdapter.GetTokens,
					configuration.DatabaseAdapter.SaveTokens,
					c => c.TokenStorageKey,
					batchSize: 100)
		{
		}

		protected override string StartMessage => "ReEncrypting Session Tokens...";

		protected override object GetEntryId(Business.Database.ReEncryption.Model.Token data) => new TokenId(data);

		protected override Business.Database.ReEncryption.Model.Token ReEncrypt(Business.Database.ReEncryption.Model.Token originalData, ReEncryptionContext<Business.Database.ReEncryption.Model.Token> context)
		{
			// The key is stored as hex. It is decoded to bytes, re-encrypted through the context,
			// and encoded back to hex. The result is written onto the same token object, which is
			// then returned.
			originalData.TokenInfo.SafeSessionKey = StringUtils.ByteArrayToHexString(context.ReEncryptValueWithAdvancedEncryption(StringUtils.HexStringToByteArray(originalData.TokenInfo.SafeSessionKey)));
			return originalData;
		}

		/// <summary>
		/// Two tokens with equal creation date and username count as the same entry.
		/// </summary>
		class TokenId
		{
			public TokenId(Token data)
			{
				CreationDate = data.CreationDate;
				UserName = data.Username;
			}

			DateTime CreationDate { get; }

			string UserName { get; }

			public override bool Equals(object obj)
			{
				if (obj != null && obj is TokenId entityId)
					return Equals(entityId);

				return false;
			}

			public override int GetHashCode()
			{
				unchecked
				{
					// Unchecked lets the multiply by 397 wrap on overflow. A null username
					// contributes 0 to the hash.
					return (CreationDate.GetHashCode() * 397) ^ (UserName != null ? UserName.GetHashCode() : 0);
				}
			}

			bool Equals(TokenId other) => CreationDate.Equals(other.CreationDate) && UserName == other.UserName;
		}
	}
}
