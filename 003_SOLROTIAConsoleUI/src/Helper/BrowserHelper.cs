/*
 * Opens an absolute http or https URL in the default browser through the shell. Any other input
 * throws ArgumentException. When the shell cannot start a handler, the resulting Win32Exception is
 * logged inside a NoBrowserException instead of being rethrown.
 */
using SOLROTIA.Console.Common.Business.Helper.Log;
using SOLROTIA.Console.Common.Business.Manager;
using Daldevel.RemoteDesktopManager.Properties;
using System;
using System.ComponentModel;
using System.Diagnostics;

namespace SOLROTIA.Console.UI.Helper;

public static class BrowserHelper
{
    public static void Open(string uriString, ILogger logger)
    {
        if(!Uri.TryCreate(uriString, UriKind.Absolute, out var uri) ||
            !(uri.Scheme.Equals(Uri.UriSchemeHttp, StringComparison.OrdinalIgnoreCase) 
              || uri.Scheme.Equals(Uri.UriSchemeHttps, StringComparison.OrdinalIgnoreCase)))
        {
            throw new ArgumentException("You need an absolute url to open it in an external browser");
        }
        try
        {
            Process.Start(new ProcessStartInfo()
            {
                FileName = uri.ToString(),
                UseShellExecute = true
            });
        }
        catch (Win32Exception e)
        {
            // Only Win32Exception is caught here; other failures from Process.Start still reach
            // the caller.
            LogManager.GetLogger(logger).LogError(new NoBrowserException(uriString, e));
        }
    }

    class NoBrowserException : Exception
    {
        /// <summary>
        /// The message is the localised "unable to open" text, a space and the URL that was
        /// attempted.
        /// </summary>
        public NoBrowserException(string url, Exception innerException) : base(MsgResources.UnableToOpenTheUrl + " " + url, innerException)
        {

        }
    }
}
