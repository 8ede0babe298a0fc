/*
 * Compares paths only by the text after their last backslash, so C:\a\x.txt equals D:\x.txt; the
 * hash uses that same segment, which keeps the two methods consistent.
 */
using System;
using System.Collections.Generic;

namespace SOLROTIA.Common
{
    public class FileNameComparer : IEqualityComparer<string>
    {
        public bool Equals(string x, string y)
        {
            var xparts = x.Split('\\');
            var yparts = y.Split('\\');
            // The comparison is case-sensitive, so x.txt and X.TXT differ.
            return xparts[xparts.Length - 1] == yparts[yparts.Length - 1];
        }

        public int GetHashCode(string x)
        {
            var parts = x.Split('\\');
            return parts[parts.Length - 1].GetHashCode();
        }
    }
}
