/*
 * Builds received-package file names and reads the sending peer back out of them.
 */
using System;

namespace SOLROTIA.Common.Packaging
{ 
    public static class PackageFileNameFormatter
    {
        public const string SentPackageV2Ext = ".SentPackageV2";
        public const string RecvPackageV2Ext = ".RecvPackageV2";

        public static string GetRecvPackageName(Guid packageID, Guid sendingPeer)
        {
            return $"{packageID}.{sendingPeer}{RecvPackageV2Ext}";
        }

        public static Guid GetPeerNameFromPackageName(string package)
        {
            var tokens = package.Split(new[] { '.' });
            // The peer GUID is the second-to-last dot token, so "<package>.<peer>.RecvPackageV2"
            // yields the peer, because GUIDs contain no dots.
            return new Guid(tokens[tokens.Length-2]);

        }
    }
}
