/*
 * Holds one named string setting with Encrypt and IsDirty flags; Clone returns a shallow
 * memberwise copy of all four properties.
 */
namespace SOLROTIA.Console.Common.Business.Database;

public class AppSetting
{
    public bool Encrypt { get; set; }
    public bool IsDirty { get; set; }
    public string Name { get; set; }
    public string Value { get; set; }

    public AppSetting Clone()
    {
        return (AppSetting)MemberwiseClone();
    }
}
