/*
 * Holds a product release's installer URL, page URL, release tag and version; the protected
 * constructor lets a derived type copy all four from an existing instance.
 */
using System;

namespace SOLROTIA.Console.Common.Business.Helper;

public class ProductVersion
{
    public ProductVersion()
    {
    }

    protected ProductVersion(ProductVersion baseVersion)
    {
        InstallerUrl = baseVersion.InstallerUrl;
        ProductReleaseTag = baseVersion.ProductReleaseTag;
        Url = baseVersion.Url;
        Version = baseVersion.Version;
    }

    public string InstallerUrl { get; set; }

    public string ProductReleaseTag { get; set; }

    public string Url { get; set; }

    public Version Version { get; set; }
}
