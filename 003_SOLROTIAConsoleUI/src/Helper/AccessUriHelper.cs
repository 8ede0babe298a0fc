using Daldevel.RemoteDesktopManager.Properties;
using System;
using System.Windows.Forms;

namespace SOLROTIA.Console.UI.Helper;

public static class AccessUriHelper
{
    public static string BuildAccessUri(string protocol, string host)
    {
        // A null or empty host gives an empty string, which Uri.TryCreate rejects, so the
        // validators show the invalid-URI error.
        return string.IsNullOrEmpty(host) ? string.Empty : $"{protocol}://{host}";
    }

    public static string GetDefaultPort(string protocol)
    {
        // Matches only the exact lowercase scheme strings: "https" gives "443", "http" gives "80",
        // and anything else gives null.
        return protocol switch
        {
            _ when protocol == Uri.UriSchemeHttp => 80.ToString(),
            _ when protocol == Uri.UriSchemeHttps => 443.ToString(),
            _ => null
        };
    }

    public static void OpenAccessUriDocumentationLink()
    {
        System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo("https://docs.example/access-uri") { UseShellExecute = true });
    }

    public static bool ValidateAccessUri(System.Windows.Forms.Form form, string protocol, string host, string appName, Action<string> action)
    {
        host = RemoveURIProtocol(host);

        if (Uri.TryCreate(BuildAccessUri(protocol, host), UriKind.Absolute, out var newAccessUri))
        {
            action(newAccessUri.ToString());
            return ValidateAppName(form, appName, newAccessUri);
        }
        else
        {
            MessageHelper.Error(form, MsgResources.AccessUriIsInvalid);
            return false;
        }
    }

    public static bool ValidateAccessUri(System.Windows.Forms.Form form, string protocol, string host, Action<string> action)
    {
        host = RemoveURIProtocol(host);

        if (Uri.TryCreate(BuildAccessUri(protocol, host), UriKind.Absolute, out var newAccessUri))
        {
            action(newAccessUri.ToString());
            return true;
        }
        else
        {
            MessageHelper.Error(form, MsgResources.AccessUriIsInvalid);
            return false;
        }
    }

    public static void ValidateProtocol(System.Windows.Forms.Form form, bool forceHttps, string protocol, Action<string> action)
    {
        // The prompt appears only when HTTPS is not forced and the protocol is https. Answering No
        // downgrades the protocol to http through the callback; in every other case the protocol
        // is left as it was.
        if (!forceHttps && protocol.Equals(Uri.UriSchemeHttps) && MessageHelper.Confirmation(form, MsgResources.YouDidntForceHTTPSYouSetYourAccessURIWithHTTPS) == DialogResult.No)
        {
            action(Uri.UriSchemeHttp);
        }
    }

    private static string RemoveURIProtocol(string uri)
    {
        if (uri.StartsWith("http://") || uri.StartsWith("https://"))
        {
            uri = uri.Replace("http://", string.Empty).Replace("https://", string.Empty);
        }

        return uri;
    }
    
    private static bool ValidateAppName(System.Windows.Forms.Form form, string appName, Uri uri)
    {
        if (string.IsNullOrEmpty(appName))
        {
            return true;
        }

        // If appName was not specified in the Access URI then inform user to add AppName to the Access URI
        if (!uri.AbsolutePath.Trim('/').Equals(appName.Trim('/')))
        {
            var appNameUri = new UriBuilder(uri.Scheme, uri.Host, uri.Port, appName);

            var message = string.Format(MsgResources.YourAccessURIXDoesNotEndWithYourApplicationNameXAreYouSureYourAccessURIIsRightAndShouldNotBeX, uri, appName, appNameUri.Uri.AbsoluteUri);

            if (MessageHelper.Confirmation(form, message) == DialogResult.No)
            {
                return false;
            }
        }

        return true;
    }
}
