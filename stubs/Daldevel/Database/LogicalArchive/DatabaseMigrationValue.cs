// Stand-in for the maker's library (Daldevel): one field value of a logical database archive, kept as a kind and an invariant text so that it moves between engines without loss.
using System;
using System.Globalization;

namespace Daldevel.DatabaseUpgrade.LogicalArchive
{
    /// <summary>
    /// Kinds and their text: null (no text), string, boolean (True/False), integer, decimal
    /// (scale kept), single and double (round-trip), datetime (round-trip "O", DateTimeKind kept),
    /// datetimeoffset ("O"), time (TimeSpan "c"), guid ("D") and binary (base64).
    /// </summary>
    public class DatabaseMigrationValue
    {
        private static readonly CultureInfo Invariant = CultureInfo.InvariantCulture;

        public string Kind { get; set; } = "null";

        public string Value { get; set; }

        public static DatabaseMigrationValue FromObject(object value)
        {
            switch (value)
            {
                case null:
                case DBNull _:
                    return new DatabaseMigrationValue { Kind = "null" };
                case string text:
                    return Create("string", text);
                case bool flag:
                    return Create("boolean", flag ? bool.TrueString : bool.FalseString);
                case byte _:
                case sbyte _:
                case short _:
                case ushort _:
                case int _:
                case uint _:
                case long _:
                case ulong _:
                    return Create("integer", Convert.ToString(value, Invariant));
                case decimal number:
                    // Trailing zeros are dropped (12.50 gives 12.5, 5.00 gives 5), so the same
                    // number reads the same from engines that keep different scales.
                    return Create("decimal", (number / 1.0000000000000000000000000000m).ToString(Invariant));
                case float single:
                    return Create("single", single.ToString("R", Invariant));
                case double real:
                    return Create("double", real.ToString("R", Invariant));
                case DateTime date:
                    return Create("datetime", date.ToString("O", Invariant));
                case DateTimeOffset offset:
                    return Create("datetimeoffset", offset.ToString("O", Invariant));
                case TimeSpan time:
                    return Create("time", time.ToString("c", Invariant));
                case Guid guid:
                    return Create("guid", guid.ToString("D"));
                case byte[] bytes:
                    return Create("binary", Convert.ToBase64String(bytes));
                default:
                    return Create("string", Convert.ToString(value, Invariant));
            }
        }

        /// <summary>
        /// True for a date-time or time carrying ticks below the microsecond (a tick is 100 ns).
        /// </summary>
        public bool HasSubMicrosecondPrecision()
        {
            switch (Kind)
            {
                case "datetime":
                    return ParseDateTime().Ticks % 10 != 0;
                case "time":
                    return TimeSpan.Parse(Value, Invariant).Ticks % 10 != 0;
                default:
                    return false;
            }
        }

        public bool HasTimeOfDay()
        {
            return Kind == "datetime" && ParseDateTime().TimeOfDay != TimeSpan.Zero;
        }

        /// <summary>
        /// The value as the provider writes it into a column of the given type (the exact CLR type
        /// the column takes, as binary COPY and bulk copy need); DBNull for null.
        /// </summary>
        public object ToProviderValue(DatabaseMigrationColumn column)
        {
            if (Kind == "null" || Value == null)
            {
                return DBNull.Value;
            }

            switch (column?.DataType?.ToLowerInvariant())
            {
                case "tinyint":
                    return checked((byte)ParseInteger());
                case "smallint":
                    return checked((short)ParseInteger());
                case "int":
                case "integer":
                    return checked((int)ParseInteger());
                case "bigint":
                    return ParseInteger();
                case "bit":
                case "bool":
                case "boolean":
                    return Kind == "boolean" ? bool.Parse(Value) : ParseInteger() != 0;
                case "uniqueidentifier":
                case "uuid":
                    return Guid.Parse(Value);
                case "decimal":
                case "numeric":
                case "money":
                case "smallmoney":
                    return decimal.Parse(Value, NumberStyles.Float, Invariant);
                case "real":
                    return float.Parse(Value, NumberStyles.Float, Invariant);
                case "float":
                case "double precision":
                    return double.Parse(Value, NumberStyles.Float, Invariant);
                case "date":
                case "datetime":
                case "datetime2":
                case "smalldatetime":
                    return ParseDateTime();
                case "timestamp without time zone":
                    // The wall-clock time is kept; PostgreSQL refuses a UTC DateTime here.
                    return DateTime.SpecifyKind(ParseDateTime(), DateTimeKind.Unspecified);
                case "timestamp with time zone":
                {
                    // PostgreSQL takes only UTC DateTimes here; an unspecified time is taken as UTC.
                    DateTime date = ParseDateTime();
                    return date.Kind == DateTimeKind.Local ? date.ToUniversalTime() : DateTime.SpecifyKind(date, DateTimeKind.Utc);
                }
                case "datetimeoffset":
                    return DateTimeOffset.Parse(Value, Invariant, DateTimeStyles.RoundtripKind);
                case "time":
                case "time without time zone":
                    return TimeSpan.Parse(Value, Invariant);
                case "binary":
                case "varbinary":
                case "image":
                case "timestamp":
                case "rowversion":
                case "bytea":
                    return Convert.FromBase64String(Value);
                default:
                    return Kind == "binary" ? (object)Convert.FromBase64String(Value) : Value;
            }
        }

        /// <summary>
        /// Drops the ticks below the microsecond (truncation, as PostgreSQL stores it).
        /// </summary>
        public DatabaseMigrationValue WithMicrosecondPrecision()
        {
            switch (Kind)
            {
                case "datetime":
                {
                    DateTime date = ParseDateTime();
                    return FromObject(new DateTime(date.Ticks - date.Ticks % 10, date.Kind));
                }
                case "time":
                {
                    TimeSpan time = TimeSpan.Parse(Value, Invariant);
                    return FromObject(new TimeSpan(time.Ticks - time.Ticks % 10));
                }
                default:
                    return this;
            }
        }

        public DatabaseMigrationValue WithDateOnly()
        {
            return Kind == "datetime" ? FromObject(ParseDateTime().Date) : this;
        }

        private static DatabaseMigrationValue Create(string kind, string value)
        {
            return new DatabaseMigrationValue { Kind = kind, Value = value };
        }

        private DateTime ParseDateTime()
        {
            return DateTime.Parse(Value, Invariant, DateTimeStyles.RoundtripKind);
        }

        /// <summary>
        /// Integer text, a boolean (1/0) or a decimal without fraction.
        /// </summary>
        private long ParseInteger()
        {
            if (Kind == "boolean")
            {
                return bool.Parse(Value) ? 1 : 0;
            }

            if (long.TryParse(Value, NumberStyles.Integer, Invariant, out long number))
            {
                return number;
            }

            decimal exact = decimal.Parse(Value, NumberStyles.Float, Invariant);
            if (exact != decimal.Truncate(exact))
            {
                throw new InvalidCastException($"'{Value}' is not a whole number.");
            }

            return decimal.ToInt64(exact);
        }
    }
}
