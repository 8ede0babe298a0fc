/*
 * Exposes EnumExtensions.GetEnumText as an extension method on any value, passing the value
 * straight through.
 */
using Daldevel.Resources.Extensions;
using SOLROTIA.Common;
using System;

namespace SOLROTIA.Console.Common.Business.Helper;

public static class TranslationHelper
{
    public static string GetEnumText<T>(this T value)
    {
        return EnumExtensions.GetEnumText(value);
    }
}
