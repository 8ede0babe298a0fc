/*
 * Looks up translated strings by code in an ordered list of ResourceManager instances, falling
 * back to related codes when a direct lookup fails. GetTranslationWithNull tries each manager in
 * turn with the exact code, then a code whose control prefix is swapped for its group's first
 * prefix, then "UserName"-capitalized forms of both. If nothing matches, it strips one trailing
 * digit and tries again. GetTranslation returns the code itself instead of null, and ForceOverride
 * replaces the whole list with one manager.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Resources;
using System.Text;
using System.Data;
using System.Globalization;

namespace Daldevel.RemoteDesktopManager.Localizations
{
    public class LocalizationSource
    {
        #region Variables

        protected const string BrowseText = "...";
        protected const string ToolTipPrefix = "_ToolTip";

        private const string SpaceValue = " ";
        private ResourceManager forceOverride;
        /// <summary>
        /// Searched in list order, so a manager earlier in the list wins even over an exact match
        /// in a later one.
        /// </summary>
        private readonly List<ResourceManager> resources = new List<ResourceManager>();

        /// <summary>
        /// Within each group the first prefix is the target and the others are its aliases: codes
        /// starting with "chk" or "rb" fall back to "lbl", with "tp", "col" or "pnl" to "gb", and
        /// with "mnu" to "but".
        /// </summary>
        private static readonly List<TranslationFallbackGroup> fallbackGroups = new List<TranslationFallbackGroup>
        {
            new TranslationFallbackGroup(new []{"lbl", "chk", "rb"}),
            new TranslationFallbackGroup(new []{"gb", "tp", "col", "pnl"}), 
            new TranslationFallbackGroup(new []{"but", "mnu"})
        };

        #endregion Variables

        #region Properties

        public static CultureInfo CurrentCulture
        {
            get { return CultureInfo.CurrentCulture; }
        }

        public static LocalizationSource Default { get; set; }

        public static bool IsDevelopmentComputer { get; set; }

        public static string Space
        {
            get { return SpaceValue; }
        }

        public ResourceManager ForceOverride
        {
            get { return forceOverride; }
            set
            {
                forceOverride = value;
                // Clearing first leaves the override as the only manager; managers registered
                // earlier are dropped, and later registrations are added beside it.
                resources.Clear();
                resources.Add(forceOverride);
            }
        }

        public ResourceManager[] Resources
        {
            // Returns a copy, so callers cannot change the search order through it.
            get { return resources.ToArray(); }
        }

        #endregion Properties

        #region Methods

        public void ClearResourceManagers()
        {
            resources.Clear();
        }

        public string GetTranslation(string code, CultureInfo cultureInfo)
        {
            string value = GetTranslationWithNull(code, cultureInfo);
            if (value == null)
            {
                // A missing translation falls back to the code itself, so a caller always gets
                // something to display.
                return code;
            }
            return value;
        }

        public string GetTranslation(string code)
        {
            return GetTranslation(code, CurrentCulture);
        }

        public virtual string GetTranslationWithNull(string code, CultureInfo cultureInfo)
        {
            if (string.IsNullOrEmpty(code))
            {
                return code;
            }

            // useFallbackResource stays null until the first manager misses, so the fallback codes
            // are worked out once per call and reused for every later manager.
            bool? useFallbackResource = null;
            string fallbackCode = null;
            string usernameCapitalizedCode = null;
            string usernameCapitalizedFallbackCode = null;

            foreach (ResourceManager resourceManager in resources)
            {
                string value = resourceManager.GetString(code, cultureInfo);

                if (!string.IsNullOrEmpty(value))
                {
                    return value;
                }

                if (useFallbackResource == null)
                {
                    TranslationFallbackGroup fallbackGroup = GetFallbackGroup(code);
                    if (fallbackGroup != null)
                    {
                        // Example: "chkEnabled" matches the first group and gives fallbackCode
                        // "lblEnabled"; a code already starting with "lbl" gets no group, since
                        // GetFallbackGroup only matches aliases.
                        fallbackCode = fallbackGroup.FallbackCode(code);
                        // GetValue strips the prefix: "chkusername" gives "username", which is not
                        // exactly "UserName", so "chkUserName" and the fallback "lblUserName" are
                        // built as well.
                        string codeValue = fallbackGroup.GetValue(code);

                        // Add supports for tags used in HTML signature with force CamelCase localization key
                        if (!string.IsNullOrEmpty(codeValue) && codeValue.Equals("username", StringComparison.OrdinalIgnoreCase) && codeValue != "UserName")
                        {
                            usernameCapitalizedCode = code.Replace("username", "UserName", StringComparison.OrdinalIgnoreCase);

                            if (!string.IsNullOrEmpty(fallbackCode))
                            {
                                usernameCapitalizedFallbackCode = fallbackCode.Replace("username", "UserName", StringComparison.OrdinalIgnoreCase);
                            }
                        }
                    }

                    useFallbackResource = !string.IsNullOrEmpty(fallbackCode);
                }

                // Per manager the order is exact code, fallback code, capitalized code,
                // capitalized fallback code; only then does the next manager get the exact code.
                if (useFallbackResource.Value)
                {
                    value = resourceManager.GetString(fallbackCode, cultureInfo);

                    if (!string.IsNullOrEmpty(value))
                    {
                        return value;
                    }
                }

                // This is use to cover tags used in HTML signature
                if (!string.IsNullOrEmpty(usernameCapitalizedCode))
                {
                    value = resourceManager.GetString(usernameCapitalizedCode, cultureInfo);

                    if (!string.IsNullOrEmpty(value))
                    {
                        return value;
                    }
                }

                if (!string.IsNullOrEmpty(usernameCapitalizedFallbackCode))
                {
                    value = resourceManager.GetString(usernameCapitalizedFallbackCode, cultureInfo);

                    if (!string.IsNullOrEmpty(value))
                    {
                        return value;
                    }
                }
            }

            // Runs after every manager has missed. Each trailing digit is stripped by its own
            // recursive call: "lblName12" tries "lblName1", then "lblName". A one-character code
            // such as "5" is not shortened.
            if (code.Length > 1 && char.IsNumber(code[code.Length - 1]))
            {
                code = code.Substring(0, code.Length - 1);
                return GetTranslationWithNull(code, cultureInfo);
            }

            return null;
        }

        public string GetTranslationWithNull(string code)
        {
            return GetTranslationWithNull(code, CurrentCulture);
        }

        public void RegisterResourceManager(ResourceManager resourceManager)
        {
            RegisterResourceManager(resourceManager, false);
        }

        public void RegisterResourceManager(ResourceManager resourceManager, bool overridePriority)
        {
            if (overridePriority)
            {
                // Inserting at the front makes this manager searched before all others, including
                // a ForceOverride manager.
                resources.Insert(0, resourceManager);
            }
            else
            {
                resources.Add(resourceManager);
            }
        }

        protected static bool IsValueTag(object tag)
        {
            // Anything that is not a string compares as null and gives false; case is ignored, so
            // "[value]" also matches.
            return AreCaseInsensitiveEquals(tag as string, "[Value]");
        }

        private static bool AreCaseInsensitiveEquals(string value1, string value2)
        {
            return string.Compare(value1, value2, StringComparison.OrdinalIgnoreCase) == 0;
        }

        private static TranslationFallbackGroup GetFallbackGroup(string code)
        {
            if (string.IsNullOrEmpty(code))
            {
                return null;
            }

            return fallbackGroups.FirstOrDefault(f => f.IsFallback(code));
        }

        private static object ReadFieldValue(object obj, string fieldName, bool allowNull)
        {
            if (obj == null)
            {
                throw new ArgumentNullException("obj");
            }
            if (string.IsNullOrEmpty(fieldName))
            {
                throw new ArgumentNullException("fieldName");
            }

            Type controlType = obj.GetType();
            // Looks up public and non-public instance fields on the object's runtime type; private
            // fields declared on base types are not found this way.
            FieldInfo fieldInfo = controlType.GetField(fieldName, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);

            if (fieldInfo == null)
            {
                // allowNull decides whether a missing field yields null or an exception; a field
                // that exists but holds null is returned as null either way.
                if (allowNull)
                {
                    return null;
                }

                throw new ArgumentNullException(string.Format("Field '{0}' does not exist in type '{1}'", fieldName, controlType.Name));
            }

            return fieldInfo.GetValue(obj);
        }

        private static object[] ToArray(ICollection keys)
        {
            if (keys == null)
            {
                return Array.Empty<object>();
            }

            object[] array = new object[keys.Count];
            keys.CopyTo(array, 0);
            return array;
        }

        #endregion Methods

        private class TranslationFallbackGroup
        {
            #region Constructors

            public TranslationFallbackGroup(string[] prefixGroups)
            {
                PrefixGroups = prefixGroups;
            }

            #endregion Constructors

            #region Properties

            private string Prefix
            {
                // The first prefix in the group is the one every alias is rewritten to.
                get { return PrefixGroups.FirstOrDefault(); }
            }

            private string[] PrefixGroups { get; set; }

            #endregion Properties

            #region Methods

            public string FallbackCode(string code)
            {
                if (string.IsNullOrEmpty(code))
                {
                    return code;
                }

                // Only the alias prefixes are tried, not the first one; a code without an alias
                // comes back unchanged.
                string prefix = PrefixGroups.Skip(1).FirstOrDefault(code.StartsWith);
                if (string.IsNullOrEmpty(prefix))
                {
                    return code;
                }

                // Replaces the matched alias with the group's first prefix: "rbOption" becomes
                // "lblOption".
                return Prefix + code.Substring(prefix.Length, code.Length - prefix.Length);
            }

            public string GetValue(string code)
            {
                if (string.IsNullOrEmpty(code))
                {
                    return code;
                }

                // Unlike FallbackCode, this also matches the first prefix; with no matching prefix
                // the whole code is returned.
                string prefix = PrefixGroups.FirstOrDefault(code.StartsWith);
                if (string.IsNullOrEmpty(prefix))
                {
                    return code;
                }

                return code.Substring(prefix.Length, code.Length - prefix.Length);
            }

            public bool IsFallback(string code)
            {
                if (string.IsNullOrEmpty(code))
                {
                    return false;
                }

                // True only for codes starting with an alias, never for the group's first prefix,
                // so codes already in target form get no fallback.
                return PrefixGroups.Skip(1).Any(code.StartsWith);
            }

            #endregion Methods
        }
    }
}
