/*
 * Holds a package entry's name, hash and data length. It parses the name, laid out as a GUID
 * followed by two dot-separated integers, into the source file GUID and a pooled fragment
 * description.
 */
using System;
using SOLROTIA.Shared.FragData;

namespace SOLROTIA.Common
{
    public class PackageItem
    {
        private string propName;
        private string propHash;
        private long propDataLength;

        public string Name
        {
            get {return propName;}
            private set{propName = value;}
        }
        public string Hash
        {
            get {return propHash;}
            private set {propHash = value;}
        }
        public long DataLength
        {
            get {return propDataLength;}
            private set {propDataLength = value;}
        }

        public Guid SourceFileGUID
        {
            get
            {
                // Parsed on each access; a first segment that is not a GUID throws
                // FormatException.
                return new Guid(propName.Split('.')[0]);
            }
        }

        public FragDescription FragDesc
        {
            get
            {
                // For "<guid>.3.7" this asks the pool for (guid, 3, 7); a name with fewer than
                // three segments throws IndexOutOfRangeException.
                string[] parts = propName.Split('.');
                return FragDescriptionPool.Get(new Guid(parts[0]), 
                                                Convert.ToInt32(parts[1]), 
                                                Convert.ToInt32(parts[2]));
            }
        }

        public PackageItem(string name, string hash, long dataLength)
        {
            propName = name;
            propHash = hash;
            propDataLength = dataLength;
        }
    }
}
