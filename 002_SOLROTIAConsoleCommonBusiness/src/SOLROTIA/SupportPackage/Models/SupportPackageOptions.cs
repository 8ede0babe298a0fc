namespace SOLROTIA.SupportPackage.Models
{
    /// <summary>
    /// Options of one support package run. The providers need none yet; every context carries
    /// one, so options added later have a place.
    /// </summary>
    public class SupportPackageOptions
    {
    }
}
