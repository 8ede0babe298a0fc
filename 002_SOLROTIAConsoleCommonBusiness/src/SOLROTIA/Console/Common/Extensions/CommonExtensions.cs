using System.ComponentModel;
using System.Reflection;
using SOLROTIA.Cli.ApiWrapper.Extensions;

namespace SOLROTIA.Console.Common.Extensions;

/// <summary>
/// Small formatting helpers shared by the arguments, responses and connection-string stores.
/// </summary>
public static class CommonExtensions
{
    /// <summary>
    /// The camel-cased JSON of 004's <see cref="ObjectExtensions.ToJSON"/>, reachable from this namespace.
    /// </summary>
    public static string ToJSON(this object data, bool formatted = false)
    {
        return ObjectExtensions.ToJSON(data, formatted);
    }

    public static string ToYesNoString(this bool value)
    {
        return value ? "Yes" : "No";
    }

    /// <summary>
    /// The text of the member's [Description], or its name when it has none.
    /// </summary>
    public static string GetDescription(this Enum value)
    {
        var member = value.GetType().GetField(value.ToString());
        return member?.GetCustomAttribute<DescriptionAttribute>()?.Description ?? value.ToString();
    }
}
