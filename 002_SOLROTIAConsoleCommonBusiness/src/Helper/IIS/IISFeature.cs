namespace SOLROTIA.Console.Common.Business.Helper.IIS;

/// <summary>
/// Records whether one IIS feature that the product depends on is installed.
/// </summary>
public class IISFeature
{
    /// <summary>
    ///Gets or sets the name of the feature
    /// </summary>
    public string Feature { get; set; }

    /// <summary>
    ///Gets or sets a value indicating whether the feature is installed
    /// </summary>
    public bool Installed { get; set; }
}
