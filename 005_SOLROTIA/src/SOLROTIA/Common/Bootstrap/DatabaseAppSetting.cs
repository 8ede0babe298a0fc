/*
 * Holds a named string setting with two boolean flags, and can copy itself.
 */
namespace SOLROTIA.Common.Bootstrap;

public class DatabaseAppSetting
{
    public bool Encrypt { get; set; }
    public bool IsDirty { get; set; }

    public string Name { get; set; }

    public string Value { get; set; }

    /// <summary>
    /// MemberwiseClone makes a shallow copy, so setting the copy's properties leaves this instance
    /// unchanged.
    /// </summary>
    public DatabaseAppSetting Clone()
    {
        return (DatabaseAppSetting)this.MemberwiseClone();
    }
}
