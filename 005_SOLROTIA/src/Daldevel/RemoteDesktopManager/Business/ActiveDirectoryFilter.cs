/*
 * Holds the settings for a directory search: an organisational unit, extra filter text, a computer
 * type and a filter mode. The class only stores these values. The parameterless constructor gives
 * the defaults: empty strings, an undefined computer type and the non-recursive equal mode.
 */
namespace Daldevel.RemoteDesktopManager.Business;

public class ActiveDirectoryFilter
{
    /// <summary>
    /// ComputerType is not assigned here, so it keeps the enum's default value.
    /// </summary>
    public ActiveDirectoryFilter(string organisationalUnit, string otherFilter, ActiveDirectoryFilterMode filterMode)
    {
        this.OrganisationalUnit = organisationalUnit;
        this.OtherFilter        = otherFilter;
        this.FilterMode         = filterMode;
    }

    public ActiveDirectoryFilter(ActiveDirectoryComputerType computerType, string organisationalUnit, string otherFilter, ActiveDirectoryFilterMode filterMode)
    {
        this.ComputerType       = computerType;
        this.OrganisationalUnit = organisationalUnit;
        this.OtherFilter        = otherFilter;
        this.FilterMode         = filterMode;
    }

    public ActiveDirectoryFilter()
    {
        this.OrganisationalUnit = string.Empty;
        this.OtherFilter        = string.Empty;
        this.ComputerType       = ActiveDirectoryComputerType.Undefined;
        this.FilterMode         = ActiveDirectoryFilterMode.NonRecursiveModeEqual;
    }

    public ActiveDirectoryComputerType ComputerType { get; set; }
    public ActiveDirectoryFilterMode FilterMode { get; set; }
    public string OrganisationalUnit { get; set; }
    public string OtherFilter { get; set; }
}
