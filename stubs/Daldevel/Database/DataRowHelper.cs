// Stand-in for the maker's library (Daldevel): typed reads of DataRow fields, whatever provider filled the row.
using System;
using System.Data;
using System.Globalization;

namespace Daldevel.RemoteDesktopManager.Business
{
    /// <summary>
    /// A missing column or a NULL gives the default. Values are converted from what the providers
    /// return: SQLite gives long for integers and text for dates and GUIDs.
    /// </summary>
    public static class DataRowHelper
    {
        public static bool GetBoolField(this DataRow row, string fieldName, bool defaultValue)
        {
            object value = GetValue(row, fieldName);
            switch (value)
            {
                case null:
                    return defaultValue;
                case bool flag:
                    return flag;
                case string text:
                    return bool.TryParse(text, out bool parsed) ? parsed : text.Trim() != "0" && text.Trim().Length > 0;
                default:
                    return Convert.ToInt64(value, CultureInfo.InvariantCulture) != 0;
            }
        }

        /// <summary>
        /// A date stored as text is read in round-trip form, keeping its UTC or local kind.
        /// </summary>
        public static DateTime GetDateTimeField(this DataRow row, string fieldName)
        {
            object value = GetValue(row, fieldName);
            switch (value)
            {
                case null:
                    return DateTime.MinValue;
                case DateTime date:
                    return date;
                case DateTimeOffset offset:
                    return offset.UtcDateTime;
                case string text:
                    return DateTime.Parse(text, CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind);
                default:
                    return Convert.ToDateTime(value, CultureInfo.InvariantCulture);
            }
        }

        public static Guid GetGuidField(this DataRow row, string fieldName)
        {
            object value = GetValue(row, fieldName);
            switch (value)
            {
                case null:
                    return Guid.Empty;
                case Guid guid:
                    return guid;
                case byte[] bytes when bytes.Length == 16:
                    return new Guid(bytes);
                default:
                    return Guid.TryParse(Convert.ToString(value, CultureInfo.InvariantCulture), out Guid parsed) ? parsed : Guid.Empty;
            }
        }

        public static int GetIntField(this DataRow row, string fieldName, int defaultValue = 0)
        {
            object value = GetValue(row, fieldName);
            return value == null ? defaultValue : Convert.ToInt32(value, CultureInfo.InvariantCulture);
        }

        public static Guid? GetNullableGuidField(this DataRow row, string fieldName)
        {
            return GetValue(row, fieldName) == null ? (Guid?)null : GetGuidField(row, fieldName);
        }

        public static string GetNullableStringField(this DataRow row, string fieldName)
        {
            object value = GetValue(row, fieldName);
            return value == null ? null : Convert.ToString(value, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Like GetNullableStringField, but NULL reads as an empty string.
        /// </summary>
        public static string GetStringField(this DataRow row, string fieldName)
        {
            return GetNullableStringField(row, fieldName) ?? string.Empty;
        }

        private static object GetValue(DataRow row, string fieldName)
        {
            if (row == null || !row.Table.Columns.Contains(fieldName))
            {
                return null;
            }

            object value = row[fieldName];
            return value is DBNull ? null : value;
        }
    }
}
