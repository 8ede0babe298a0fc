/*
 * A sentinel "All" entry for combo boxes that shows the localised "All" label. It can wrap an
 * optional value used for equality and hashing.
 */
using Daldevel.RemoteDesktopManager.Properties;

namespace SOLROTIA.Console.UI.Models.ComboBox;

public class AllValue
{
    private readonly object value;
    public AllValue(object value = null)
    {
        this.value = value;
    }

    public override bool Equals(object obj)
    {
        if (obj is AllValue all)
        {
            return Equals(all);
        }

        // For a non-AllValue argument, this compares the wrapped value with obj by reference.
        return value == obj;
    }

    public override int GetHashCode()
    {
        // A missing value hashes to 0, matching the null-to-null equality in Equals.
        if (value == null)
        {
            return 0;
        }

        return value.GetHashCode();
    }

    public override string ToString()
    {
        return UIResources.lblAll;
    }
    
    protected bool Equals(AllValue other)
    {
        return object.Equals(value, other.value);
    }
}
