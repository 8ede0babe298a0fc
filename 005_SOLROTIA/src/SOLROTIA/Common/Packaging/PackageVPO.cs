/*
 * Persists a package as a flat run of HashedFrag records through VersionedPersistedObject.
 * WriteInternalData writes each fragment back to back with no count, so InternalInitialize keeps
 * reading records until the stream position reaches its length.
 */
using System;
using System.Collections.Generic;
using System.IO;
using SOLROTIA.Common.Exceptions;
using SOLROTIA.IO;
using SOLROTIA.IO.Persistence;
using SOLROTIA.Shared.FragData;

namespace SOLROTIA.Common.Packaging
{
    public class PackageVPO : VersionedPersistedObject
    {
        /// <summary>
        /// Returned as ObjectVersion for every instance.
        /// </summary>
        public static ushort PackageVersion = 2;
        private List<HashedFrag> _fragList = new List<HashedFrag>();
        public List<HashedFrag> FragList { get => _fragList; set => _fragList = value; }
        /// <summary>
        /// MD5 unless set otherwise.
        /// </summary>
        HashType _fragHashType = HashType.MD5;
        public HashType FragHashType { get => _fragHashType; set => _fragHashType = value; }

        public PackageVPO(string fullPath)
            : base(fullPath)
        {}
        public PackageVPO()
        { }

        protected override void InternalInitialize(BinaryReader reader)
        {
            long len = reader.BaseStream.Length;
            while (reader.BaseStream.Position != len)
            {
                try
                {
                    var pos = reader.BaseStream.Position;
                    HashedFrag hashedFrag = new HashedFrag();
                    hashedFrag.Initialize(reader);
                    // A record with an empty source GUID or an empty hash is rejected as corrupt.
                    if (hashedFrag.Fragment.Description.SourceFileGUID == default(Guid) || hashedFrag.Hash == "")
                        throw new InvalidPackageException();
                    FragList.Add(hashedFrag);
                }
                catch (Exception ex)
                {
                    // Every failure, including that rejection, is rethrown wrapped in
                    // InvalidPackageException, so one bad record fails the whole package load.
                    throw new InvalidPackageException(ex);
                }

            }
        }

        protected override void WriteInternalData(BinaryWriter writer)
        {
            foreach (var hashedFrag in FragList)
            {
                hashedFrag.WriteData(writer);
            }
        }

        protected override ushort ObjectVersion
        {
            get { return PackageVersion; }
        }

    }
}
