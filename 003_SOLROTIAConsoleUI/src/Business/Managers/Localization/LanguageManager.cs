/*
 * Builds, once per process, the list of languages the user interface can offer. The static
 * constructor scans the application directory for satellite resource assemblies and turns each
 * containing folder's name into a CultureInfo. After a leading en-US entry, it stores one
 * LanguageInfo per culture with the culture's name and native name. The Languages property then
 * exposes that fixed list, which is not rebuilt if folders change later.
 */
using DevExpress.XtraBars.Localization;
using DevExpress.XtraDialogs;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Localization;
using SOLROTIA.Console.Common.Business.Helper;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace SOLROTIA.Console.UI.Business.Managers.Localization;

public static class LanguageManager
{
    /// <summary>
    /// Yielded first by GetAvailableCultures, whether or not a resource folder for it exists.
    /// </summary>
    private static readonly CultureInfo DefaultCulture = new("en-US");

    private static readonly List<LanguageInfo> languages;

    /// <summary>
    /// Runs once before the class is first used. An exception thrown by the directory scan is not
    /// caught, so it escapes here and the type fails to initialize.
    /// </summary>
    static LanguageManager()
    {
        languages = [];
        LoadLanguagesInfo();
    }

    public static IEnumerable<LanguageInfo> Languages => languages;

    /// <summary>
    /// Matching ignores case, so "de" and "DE" both give "de-DE". The three listed Chinese variants
    /// give null, so CreateCulture drops them, and null stays null. Any unlisted name passes
    /// through unchanged, so a folder named "ko" is tried as "ko".
    /// </summary>
    static string ConvertFolderNameToCultureName(string folder)
    {
        return folder switch
        {
            null => folder,
            _ when folder.Equals("CS", StringComparison.OrdinalIgnoreCase) => "cs-CZ",
            _ when folder.Equals("DA", StringComparison.OrdinalIgnoreCase) => "da-DK",
            _ when folder.Equals("DE", StringComparison.OrdinalIgnoreCase) => "de-DE",
            _ when folder.Equals("ES", StringComparison.OrdinalIgnoreCase) => "es-ES",
            _ when folder.Equals("FR", StringComparison.OrdinalIgnoreCase) => "fr-CA",
            _ when folder.Equals("HE", StringComparison.OrdinalIgnoreCase) => "he-IL",
            _ when folder.Equals("HI", StringComparison.OrdinalIgnoreCase) => "hi-IN",
            _ when folder.Equals("HU", StringComparison.OrdinalIgnoreCase) => "hu-HU",
            _ when folder.Equals("IT", StringComparison.OrdinalIgnoreCase) => "it-IT",
            _ when folder.Equals("JA", StringComparison.OrdinalIgnoreCase) => "ja-JP",
            _ when folder.Equals("NL", StringComparison.OrdinalIgnoreCase) => "nl-NL",
            _ when folder.Equals("PL", StringComparison.OrdinalIgnoreCase) => "pl-PL",
            _ when folder.Equals("PT", StringComparison.OrdinalIgnoreCase) => "pt-PT",
            _ when folder.Equals("RU", StringComparison.OrdinalIgnoreCase) => "ru-RU",
            _ when folder.Equals("SV", StringComparison.OrdinalIgnoreCase) => "sv-SE",
            _ when folder.Equals("TR", StringComparison.OrdinalIgnoreCase) => "tr-TR",
            _ when folder.Equals("ZH", StringComparison.OrdinalIgnoreCase) => "zh-Hans",
            _ when folder.Equals("ZH-CHS", StringComparison.OrdinalIgnoreCase) => null,
            _ when folder.Equals("ZH-CHT", StringComparison.OrdinalIgnoreCase) => null,
            _ when folder.Equals("ZH-TW", StringComparison.OrdinalIgnoreCase) => null,
            _ => folder
        };
    }

    /// <summary>
    /// Returns null when the mapped name is null or empty, or when the CultureInfo constructor
    /// throws for a name it does not accept. The caller skips every null, so such folders add no
    /// language.
    /// </summary>
    static CultureInfo CreateCulture(string folder)
    {
        try
        {
            folder = ConvertFolderNameToCultureName(folder);
            return string.IsNullOrEmpty(folder) ? null : new CultureInfo(folder);
        }
        catch
        {
            return null;
        }
    }

    /// <summary>
    /// The folder scan in this lazy sequence runs only when the sequence is enumerated, which
    /// happens once, from LoadLanguagesInfo.
    /// </summary>
    static IEnumerable<CultureInfo> GetAvailableCultures()
    {
        yield return DefaultCulture;

        foreach (var folder in GetResourceFolders())
        {
            var culture = CreateCulture(folder);
            if (culture != null)
                yield return culture;
        }
    }

    static IEnumerable<string> GetResourceFolders()
    {
        // Searches every subfolder for the satellite assembly and keeps only the name of the
        // folder holding it, so "de\\Daldevel.Resources.resources.dll" yields "de". Two packs in
        // same-named folders at different depths give the same name twice, and no de-duplication
        // is done.
        return Directory.GetFiles(FileLocationHelper.ApplicationDirectory, "Daldevel.Resources.resources.dll", SearchOption.AllDirectories).Select(d => Path.GetFileName(Path.GetDirectoryName(d)));
    }

    static void LoadLanguagesInfo()
    {
        // Each entry stores the culture's Name and NativeName, for example "de-DE" with "Deutsch
        // (Deutschland)".
        foreach (var culture in GetAvailableCultures())
        {
            languages.Add(new LanguageInfo(culture.Name, culture.NativeName));
        }
    }
}
