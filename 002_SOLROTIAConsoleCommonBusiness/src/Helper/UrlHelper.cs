using System;

namespace SOLROTIA.Console.Common.Business.Helper;

public class UrlHelper
{
    private readonly Uri baseUri;

    public UrlHelper(Uri baseUri)
    {
        // Without the trailing slash, relative paths would replace the last segment of the base
        // instead of being added after it.
        this.baseUri = EnsureTrailingSlash(baseUri);
    }

    public UrlHelper(string baseUri)
    {
        this.baseUri = EnsureTrailingSlash(new Uri(baseUri));
    }

    public string GetUrl(string path = null)
    {
        // Leading slashes are trimmed so the path resolves under the base path rather than from
        // the site root.
        return new Uri(baseUri, (path ?? string.Empty).TrimStart('/', '\\')).ToString();
    }

    private Uri EnsureTrailingSlash(Uri uri)
    {
        return !uri.PathAndQuery.EndsWith("/") ? new Uri(uri + "/") : uri;
    }
}
