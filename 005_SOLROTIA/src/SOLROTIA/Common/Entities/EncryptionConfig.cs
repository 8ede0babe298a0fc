/*
 * Holds a set of server keys and a security provider configuration, storing each one in a public
 * hex string property that holds the DPAPI-protected form of the value under the current Windows
 * user scope. Typed properties marked XmlIgnore convert to and from those strings on every get and
 * set, so XML serialisation writes only ID and the hex strings. The security provider
 * configuration is the exception: it is cached in a field after its first read. Every conversion
 * uses the same fixed entropy, so stored values read back only under the Windows account that
 * wrote them. A second class carries one bool flag per key.
 */
using System;
using System.Text;
using System.Security.Cryptography;
using System.Xml.Serialization;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Business.SecurityProviders;
using Daldevel.Utils;
using SOLROTIA.Common.Business.Service;

namespace Daldevel.Server.EncryptionConfiguration.Models
{
	[Serializable]
	public class EncryptionConfig : IEncryptionProviderConfig
	{
		/// <summary>
		/// Cache for SecurityProviderConfiguration; null means nothing has been loaded yet.
		/// </summary>
		private ServerSecurityProviderConfiguration securityProviderConfiguration;

		public EncryptionConfig()
		{
			// Each new instance gets a random GUID string; XML deserialisation then replaces it
			// through the public setter.
			ID = Guid.NewGuid().ToString();
		}

		[XmlIgnore]
		public byte[] AttachmentStorageKey
		{
			get
			{
				// An empty stored string gives null; otherwise the hex is turned back into bytes
				// and unprotected, which throws if another user account or different entropy wrote
				// it.
				if (string.IsNullOrEmpty(SafeAttachmentStorageKey)) { return null; }
				return ProtectedData.Unprotect(StringUtils.HexStringToByteArray(SafeAttachmentStorageKey), GetEntropy(), DataProtectionScope.CurrentUser);
			}
			set
			{
				// A null or empty array clears the stored string, so a later get returns null
				// rather than an empty array.
				if (ArrayUtils.IsNullOrEmpty(value))
				{
					SafeAttachmentStorageKey = null;
				}
				else
				{
					var buf = ProtectedData.Protect(value, GetEntropy(), DataProtectionScope.CurrentUser);
					// Each byte becomes two hex characters, so a 100-byte protected blob is stored
					// as a 200-character string.
					SafeAttachmentStorageKey = StringUtils.ByteArrayToHexString(buf);
				}
			}
		}

		[XmlIgnore]
		public byte[] DataEncryptionKey
		{
			get
			{
				if (string.IsNullOrEmpty(SafeDataEncryptionKey))
				{
					return null;
				}
				return ProtectedData.Unprotect(StringUtils.HexStringToByteArray(SafeDataEncryptionKey), GetEntropy(), DataProtectionScope.CurrentUser);
			}
			set
			{
				if (ArrayUtils.IsNullOrEmpty(value))
				{
					SafeDataEncryptionKey = null;
				}
				else
				{
					var buf = ProtectedData.Protect(value, GetEntropy(), DataProtectionScope.CurrentUser);
					SafeDataEncryptionKey = StringUtils.ByteArrayToHexString(buf);
				}
			}
		}

		public string ID { get; set; }

		[XmlIgnore]
		public RSAParameters LoginKey
		{
			get
			{
				if (string.IsNullOrEmpty(SafeLoginKey))
				{
					// With nothing stored, a default RSAParameters with every field null is
					// returned instead of throwing.
					return new RSAParameters();
				}

				var encodedKey = ProtectedData.Unprotect(StringUtils.HexStringToByteArray(SafeLoginKey), GetEntropy(), DataProtectionScope.CurrentUser);

				// The unprotected bytes hold a serialised RsaKey, the form the setter writes.
				var obj = SerializationManager.LoadObjectFromBytes(encodedKey, typeof(RsaKey));

				if (obj is RsaKey rsaKey)
				{
					return rsaKey.ToRsaParameters();
				}
				else
				{
					// When the bytes do not yield an RsaKey, a diagnostic message is built and the
					// bytes are read again as UTF-8 XML to report the type they produce; this
					// branch always ends in an exception.
					StringBuilder sb = new();
					sb.AppendLine($"Unable to load LoginKey object from bytes {encodedKey}");
					sb.AppendLine($"Unable to load LoginKey object from string of {encodedKey.Length} bytes");
					if (obj == null)
					{
						sb.AppendLine($"Resulting value is Null");
					}
					else
					{
						sb.AppendLine($"Resulting type: {obj.GetType()}, expected: {typeof(RsaKey)}");
					}

					var xmlserializer = new XmlSerializer(typeof(RsaKey));
					using (var stringReader = new System.IO.StringReader(Encoding.UTF8.GetString(encodedKey)))
					{
						var obj2 = xmlserializer.Deserialize(stringReader);
						if (obj2 is RsaKey)
						{
							sb.AppendLine("From XmlSerializer, it is RsaKey");
						}
						else
						{
							sb.AppendLine($"From XmlSerializer, it is NOT RsaKey: {obj2.GetType()}");
						}
					}
					throw new Exception(sb.ToString());
				}
			}
			set
			{
				// There is no empty check here, so even a default RSAParameters is serialised and
				// stored, and this setter never sets SafeLoginKey to null.
				var buf = ProtectedData.Protect(SerializationManager.SaveObjectToBytes(RsaKey.FromRsaParameters(value)), GetEntropy(), DataProtectionScope.CurrentUser);
				SafeLoginKey = StringUtils.ByteArrayToHexString(buf);
			}
		}

		[XmlIgnore]
		public byte[] PasswordStorageKey
		{
			get
			{
				if (string.IsNullOrEmpty(SafePasswordStorageKey)) { return null; }
				return ProtectedData.Unprotect(StringUtils.HexStringToByteArray(SafePasswordStorageKey), GetEntropy(), DataProtectionScope.CurrentUser);
			}
			set
			{
				if (ArrayUtils.IsNullOrEmpty(value))
				{
					SafePasswordStorageKey = null;
				}
				else
				{
					var buf = ProtectedData.Protect(value, GetEntropy(), DataProtectionScope.CurrentUser);
					SafePasswordStorageKey = StringUtils.ByteArrayToHexString(buf);
				}
			}
		}

		public string SafeAttachmentStorageKey { get; set; }
		public string SafeDataEncryptionKey { get; set; }
		public string SafeLoginKey { get; set; }
		public string SafePasswordStorageKey { get; set; }
		public string SafeServerSecurityProviderConfiguration { get; set; }
		public string SafeTokenStorageKey { get; set; }

		[XmlIgnore]
		public ServerSecurityProviderConfiguration SecurityProviderConfiguration
		{
			get
			{
				// The decoded object is cached, so a later direct change to
				// SafeServerSecurityProviderConfiguration goes unseen until this setter clears the
				// cache.
				if (this.securityProviderConfiguration == null)
				{
					if (string.IsNullOrEmpty(this.SafeServerSecurityProviderConfiguration))
					{
						return null;
					}
					var obj = ProtectedData.Unprotect(StringUtils.HexStringToByteArray(SafeServerSecurityProviderConfiguration), GetEntropy(), DataProtectionScope.CurrentUser);
					this.securityProviderConfiguration = (SerializationManager.LoadObjectFromBytes(obj, typeof(ServerSecurityProviderConfiguration)) as ServerSecurityProviderConfiguration);
				}
				return this.securityProviderConfiguration;
			}
			set
			{
				// Clearing the cache first makes the next get rebuild from the stored string, so
				// it returns a newly deserialised instance rather than the object passed in.
				this.securityProviderConfiguration = null;
				if (value == null)
				{
					this.SafeServerSecurityProviderConfiguration = null;
				}
				else
				{
					try
					{
						var obj = ProtectedData.Protect(SerializationManager.SaveObjectToBytes(value), GetEntropy(), DataProtectionScope.CurrentUser);
						this.SafeServerSecurityProviderConfiguration = StringUtils.ByteArrayToHexString(obj);
					}
					catch (Exception ex)
					{
						// On failure the exception is only logged at debug level and the stored
						// string keeps its previous value, so the next get decodes the old
						// configuration.
						BusinessManager.LogService.LogDebug(ex);
					}
				}
			}
		}

		[XmlIgnore]
		public byte[] TokenStorageKey
		{
			get
			{
				if (string.IsNullOrEmpty(SafeTokenStorageKey)) { return null; }
				return ProtectedData.Unprotect(StringUtils.HexStringToByteArray(SafeTokenStorageKey), GetEntropy(), DataProtectionScope.CurrentUser);
			}
			set
			{
				if (ArrayUtils.IsNullOrEmpty(value))
				{
					SafeTokenStorageKey = null;
				}
				else
				{
					var buf = ProtectedData.Protect(value, GetEntropy(), DataProtectionScope.CurrentUser);
					SafeTokenStorageKey = StringUtils.ByteArrayToHexString(buf);
				}
			}
		}

		/// <summary>
		/// Every Protect and Unprotect call in this class uses these bytes, so changing them makes
		/// Unprotect fail on all values already stored.
		/// </summary>
		private static byte[] GetEntropy()
		{
			return [0x00, 0x01, 0x02, 0x03, 0x04, 0x05, 0x06];
		}
	}

	public class EncryptionKeysExportInfo
	{
		/// <summary>
		/// By default all six flags are set to true.
		/// </summary>
		public EncryptionKeysExportInfo()
		{
			this.AttachmentStorageKey = true;
			this.LoginKey = true;
			this.PasswordStorageKey = true;
			this.SecurityProviderConfiguration = true;
			this.TokenStorageKey = true;
			this.DataEncyptionKey = true;
		}
		
		public EncryptionKeysExportInfo(bool attachmentStorageKey, bool loginKey, bool passwordStorageKey, bool securityProviderConfiguration, bool tokenStorageKey, bool dataEncyptionKey)
		{
			this.AttachmentStorageKey = attachmentStorageKey;
			this.LoginKey = loginKey;
			this.PasswordStorageKey = passwordStorageKey;
			this.SecurityProviderConfiguration = securityProviderConfiguration;
			this.TokenStorageKey = tokenStorageKey;
			this.DataEncyptionKey = dataEncyptionKey;
		}
		public bool AttachmentStorageKey { get; set; }
		public bool DataEncyptionKey { get; set; }
		public bool LoginKey { get; set; }
		public bool PasswordStorageKey { get; set; }
		public bool SecurityProviderConfiguration { get; set; }
		public bool TokenStorageKey { get; set; }
	}
}
