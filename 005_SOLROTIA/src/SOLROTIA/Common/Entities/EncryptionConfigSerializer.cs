// Stand-in for the maker's EncryptionConfigSerializer; it sits beside EncryptionConfig, which it reads and writes as XML.
using System.IO;
using System.Xml.Serialization;
using Daldevel.Server.EncryptionConfiguration.Models;

namespace Daldevel.Server.EncryptionConfiguration
{
	public class EncryptionConfigSerializer
	{
		private static readonly XmlSerializer serializer = new XmlSerializer(typeof(EncryptionConfig));

		public EncryptionConfig Deserialize(string path)
		{
			using (var stream = File.OpenRead(path))
			{
				return (EncryptionConfig)serializer.Deserialize(stream);
			}
		}

		public void Serialize(string path, EncryptionConfig config)
		{
			using (var stream = File.Create(path))
			{
				serializer.Serialize(stream, config);
			}
		}
	}
}
