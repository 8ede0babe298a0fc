/*
 * Reports whether a string parses as an absolute URL whose host equals CDNHost ignoring case;
 * relative or unparsable input and subdomains give false.
 */
using System;

namespace SOLROTIA.Console.Common.Business.Helper
{
    public static class CdnHelper
    {
        public const string CDNHost = @"cdn.vendor.example";
        public static bool IsCDNUrl(string url)
        {
            if (Uri.TryCreate(url, UriKind.Absolute, out Uri? uri))
            {
                return uri.Host.Equals(CDNHost, StringComparison.InvariantCultureIgnoreCase);
            }

            return false;
        }
    }
}
