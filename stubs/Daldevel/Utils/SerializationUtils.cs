// Stand-in for the maker's library (Daldevel.Utils): XML serialization of objects to files and bytes.
using System.IO;
using System.Text;
using Daldevel.RemoteDesktopManager.Managers;

namespace Daldevel.Utils
{
    public static class SerializationUtils
    {
        /// <summary>Writes the object as XML; the folder is created when missing.</summary>
        public static void SaveObjectToFile(string path, object value)
        {
            string directory = Path.GetDirectoryName(Path.GetFullPath(path));
            if (!string.IsNullOrEmpty(directory))
            {
                Directory.CreateDirectory(directory);
            }

            File.WriteAllText(path, SerializationManager.SaveObjectToString(value) ?? string.Empty, new UTF8Encoding(false));
        }

        /// <summary>Returns the default of T when the file is missing or cannot be read as T.</summary>
        public static T LoadObjectFromFile<T>(string path)
        {
            if (!File.Exists(path))
            {
                return default;
            }

            return SerializationManager.LoadObjectFromString<T>(File.ReadAllText(path), false);
        }

        public static byte[] SaveObjectToBytes(object value)
        {
            return SerializationManager.SaveObjectToBytes(value);
        }

        public static T LoadObjectFromBytes<T>(byte[] data, bool throwOnError = false)
        {
            return SerializationManager.LoadObjectFromBytes<T>(data, throwOnError);
        }
    }
}
