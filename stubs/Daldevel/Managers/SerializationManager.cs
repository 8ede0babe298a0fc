// Stand-in for the maker's library (Daldevel.RemoteDesktopManager.Managers): XML serialization of objects to strings and bytes.
using System;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Serialization;

namespace Daldevel.RemoteDesktopManager.Managers
{
    /// <summary>
    /// XmlSerializer to and from strings and UTF-8 bytes. Empty text loads as null; with
    /// <c>throwOnError</c> false a load of bad XML returns null instead of throwing.
    /// </summary>
    public static class SerializationManager
    {
        public static string SaveObjectToString(object value)
        {
            if (value == null)
            {
                return null;
            }

            var settings = new XmlWriterSettings { OmitXmlDeclaration = false, Indent = true, Encoding = new UTF8Encoding(false) };
            using (var writer = new Utf8StringWriter())
            using (var xml = XmlWriter.Create(writer, settings))
            {
                new XmlSerializer(value.GetType()).Serialize(xml, value);
                xml.Flush();
                return writer.ToString();
            }
        }

        public static T LoadObjectFromString<T>(string xml, bool throwOnError = false)
        {
            return (T)LoadObjectFromString(xml, typeof(T), throwOnError);
        }

        public static byte[] SaveObjectToBytes(this object value)
        {
            string xml = SaveObjectToString(value);
            return xml == null ? null : Encoding.UTF8.GetBytes(xml);
        }

        public static object LoadObjectFromBytes(byte[] data, Type type)
        {
            return data == null ? null : LoadObjectFromString(Encoding.UTF8.GetString(data), type, false);
        }

        public static T LoadObjectFromBytes<T>(this byte[] data, bool throwOnError = false)
        {
            return data == null ? default : (T)LoadObjectFromString(Encoding.UTF8.GetString(data), typeof(T), throwOnError);
        }

        internal static object LoadObjectFromString(string xml, Type type, bool throwOnError)
        {
            // No stored text is no object, also where a malformed one throws: callers read a
            // column that holds nothing yet (a database with no licences) as no list.
            if (string.IsNullOrWhiteSpace(xml))
            {
                return null;
            }

            try
            {
                using (var reader = new StringReader(xml.TrimStart('\uFEFF')))
                {
                    return new XmlSerializer(type).Deserialize(reader);
                }
            }
            catch (InvalidOperationException) when (!throwOnError)
            {
                return null;
            }
        }

        private sealed class Utf8StringWriter : StringWriter
        {
            public override Encoding Encoding => Encoding.UTF8;
        }
    }
}
