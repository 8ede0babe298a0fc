/*
 * Sorts connection-string settings into standard ones, which the console's own fields handle, and
 * custom ones, which the user adds, and checks and merges new custom settings.
 * GetExistingCustomSqlProperties picks the path by provider. SQLite strings have no custom
 * settings. PostgreSQL keys are checked against the fixed PostgreSqlWiredKeys set. SQL Server keys
 * are found with a regex and checked against every ConnectionStringKeyAttribute key on
 * ConnectionStringParameters. That key list is built by reflection on first use and then kept on
 * the instance. UpdateConnectionStringWithCustomProperties uses the same listing to find which
 * earlier custom keys the new set no longer holds.
 */
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Properties;
using SOLROTIA.Console.Common.Attributes;
using SOLROTIA.Console.Common.Business.Database;
using Microsoft.Data.SqlClient;
using Npgsql;
using System.Reflection;
using System.Text.RegularExpressions;

namespace SOLROTIA.Console.Common.Business.Helper;

public class ConnectionStringHelper
{
    /// <summary>
    /// Npgsql keys already handled by the standard connection fields
    /// (Host / Port / Username / Password / Database / Pool Size / Pool Max Size / Timeout / SSL Mode).
    /// They are never listed as custom properties. Sourced from Npgsql's
    /// NpgsqlConnectionStringBuilder so the set tracks the Npgsql version we reference.
    /// </summary>
    private static readonly HashSet<string> PostgreSqlWiredKeys = new(
        new NpgsqlConnectionStringBuilder
        {
            Host = "h",
            Port = 1234,
            Username = "u",
            Password = "p",
            Database = "d",
            MinPoolSize = 2,
            MaxPoolSize = 3,
            Timeout = 20,
            SslMode = SslMode.Require,
        }.Keys.Cast<string>(),
        StringComparer.OrdinalIgnoreCase);

    /// <summary>
    /// Cache of the standard SQL Server keys. It is null until GetKeys runs, and GetKeys fills it.
    /// </summary>
    private List<string>? connectionStringParametersKey;

    /// <summary>
    /// The first read runs GetKeys, which stores its list in the field, so later reads skip the
    /// reflection.
    /// </summary>
    private List<string> ConnectionStringParametersKey => connectionStringParametersKey ?? GetKeys();

    public IEnumerable<string> GetExistingCustomSqlProperties(string connectionString)
    {
        // SQLite is tested first and gives an empty list. A string that is neither SQLite nor
        // PostgreSQL is parsed as SQL Server.
        return SqliteClient.IsSqliteConnectionString(connectionString)
            ? []
            : PostgreSqlClient.IsPostgreSqlConnectionString(connectionString)
                ? GetExistingCustomPostgreSqlProperties(connectionString)
                : GetExistingCustomSqlServerProperties(connectionString);
    }

    public bool IsCustomProperty(string name)
    {
        // Uses ordinal, case-sensitive equality, so a name that differs from a standard key only
        // in casing counts as custom.
        return !ConnectionStringParametersKey.Any(key => key.Equals(name));
    }

    public string UpdateConnectionStringWithCustomProperties(SqlConnectionStringBuilder connectionStringBuilder, string[] addedCustomProperties)
    {
        // Only the key part of each "key=value" entry is kept. The names are taken before the
        // added entries are applied.
        var existingCustomPrefixedNames = GetExistingCustomSqlProperties(connectionStringBuilder.ToString()) // Get existing custom properties
            .Select(prop => prop.Split('=')[0])
            .ToList();

        // A null array is treated as empty, and then every existing custom key is removed below.
        addedCustomProperties ??= [];
        // Holds only the newly added entries, so ShouldSerialize below can ask whether a keyword
        // is in the new set.
        var addedBuilder = new SqlConnectionStringBuilder();

        foreach (var prop in addedCustomProperties) // Replace / Add new properties
        {
            // Each entry must contain '='. Only the text between the first and second '=' becomes
            // the value. A keyword the builder does not know makes the indexer throw.
            connectionStringBuilder[prop.Split('=')[0]] = prop.Split('=')[1];
            addedBuilder[prop.Split('=')[0]] = prop.Split('=')[1];
        }

        // Keep only existing custom properties that still exist in the settings (remove others)
        foreach (var existingName in existingCustomPrefixedNames)
        {
            // A name is kept only if some added entry sets the same keyword, in any casing or
            // through an alias.
            if (!addedBuilder.ShouldSerialize(existingName))
            {
                connectionStringBuilder.Remove(existingName);
            }
        }

        return connectionStringBuilder.ToString();
    }

    /// <summary>
    /// SQL Server names must pass three checks in this order: the name is a keyword
    /// SqlConnectionStringBuilder knows, "name=value" parses, and the name is neither already
    /// listed nor a standard key. Each failure sets its own message.
    /// </summary>
    public bool ValidateNewSetting(string name, string value, List<string> customSqlProperties, bool isPostgreSql, out string errorMessage)
    {
        errorMessage = string.Empty;

        if (isPostgreSql)
        {
            return ValidateNewPostgreSqlSetting(name, value, customSqlProperties, out errorMessage);
        }

        // Name standard validation
        var connectionStringBuilder = new SqlConnectionStringBuilder();
        if (!connectionStringBuilder.ContainsKey(name))
        {
            errorMessage = MsgResources.TheNameParameterIsInvalid;
            return false;
        }

        // Value validation
        try
        {
            // Parses the name and value as a one-setting connection string. Any exception from
            // this is reported as an invalid value.
            var parameter = new SqlConnectionStringBuilder($"{name}={value}");
        }
        catch (Exception)
        {
            errorMessage = MsgResources.TheValueParameterIsInvalid;
            return false;
        }

        // Existing value validation
        if (customSqlProperties.Contains(name) || !IsCustomProperty(name))
        {
            errorMessage = MsgResources.ThisParameterAlreadyExists;
            return false;
        }

        return true;
    }

    /// <summary>
    /// Lists the keys that Npgsql reports for the string and that are not wired keys, as
    /// "key=value" using Npgsql's spelling of the key. A string Npgsql cannot parse gives an empty
    /// list.
    /// </summary>
    private static List<string> GetExistingCustomPostgreSqlProperties(string connectionString)
    {
        var result = new List<string>();

        NpgsqlConnectionStringBuilder builder;
        try
        {
            builder = new NpgsqlConnectionStringBuilder(connectionString);
        }
        catch (Exception)
        {
            return result;
        }

        foreach (string key in builder.Keys.Cast<string>())
        {
            if (!PostgreSqlWiredKeys.Contains(key))
            {
                result.Add($"{key}={builder[key]}");
            }
        }

        return result;
    }

    /// <summary>
    /// Setting the name through the Npgsql indexer rejects unknown keys. Any exception here,
    /// including one for a value Npgsql cannot convert, gives the invalid-name message.
    /// </summary>
    private static bool ValidateNewPostgreSqlSetting(string name, string value, List<string> customSqlProperties, out string errorMessage)
    {
        errorMessage = string.Empty;

        // Normalize the user's input through Npgsql's own key canonicalization so that aliases of the
        // same parameter collapse to one canonical spelling before we compare against the wired keys
        // and the existing list.
        string canonicalName;
        try
        {
            // A null value is stored as an empty string, so only the key and its conversion can
            // fail.
            var assignment = new NpgsqlConnectionStringBuilder { [name] = value ?? string.Empty };
            // If the builder holds no key after the assignment, the name is kept as typed.
            canonicalName = assignment.Keys.Count > 0
                ? assignment.Keys.Cast<string>().First()
                : name;
        }
        catch (Exception)
        {
            errorMessage = MsgResources.TheNameParameterIsInvalid;
            return false;
        }

        // Both the typed name and the canonical name are compared, ignoring case, with the key
        // part of each existing entry. For example, typing "host" becomes the wired key "Host" and
        // is rejected.
        if (PostgreSqlWiredKeys.Contains(canonicalName) ||
            customSqlProperties.Any(property =>
                string.Equals(property.Split('=')[0], name, StringComparison.OrdinalIgnoreCase) ||
                string.Equals(property.Split('=')[0], canonicalName, StringComparison.OrdinalIgnoreCase)))
        {
            errorMessage = MsgResources.ThisParameterAlreadyExists;
            return false;
        }

        return true;
    }

    /// <summary>
    /// Collects every run of letters and whitespace that ends in '=', without the '='. For "Data
    /// Source=x;Application Name=y" it yields "Data Source" and "Application Name". Keys with
    /// digits or punctuation are not captured.
    /// </summary>
    private IEnumerable<string> GetConnectionStringKeys(string connectionString)
    {
        var regex = new Regex("([A-Za-z\\s])+=");
        var matches = regex.Matches(connectionString ?? string.Empty);

        foreach (Match match in matches)
        {
            yield return match.Value.TrimEnd('=');
        }
    }

    /// <summary>
    /// The method is an iterator, so the string is parsed only when the result is enumerated. A key
    /// is yielded only if the builder knows it and it is not a standard key, and it is paired with
    /// the builder's parsed value.
    /// </summary>
    private IEnumerable<string> GetExistingCustomSqlServerProperties(string connectionString)
    {
        var keys = GetConnectionStringKeys(connectionString);
        var connectionStringProperties = new SqlConnectionStringBuilder(connectionString);

        foreach (var key in keys)
        {
            if (connectionStringProperties.TryGetValue(key, out var value) && IsCustomProperty(key))
            {
                yield return $"{key}={value}";
            }
        }
    }

    /// <summary>
    /// Reads the public properties of ConnectionStringParameters, including inherited attributes,
    /// and adds every key from each ConnectionStringKeyAttribute. Duplicates are kept.
    /// </summary>
    private List<string> GetKeys()
    {
        var databaseKeys = new List<string>();
        Type type = typeof(Database.ConnectionStringParameters);
        PropertyInfo[] properties = type.GetProperties();

        foreach (PropertyInfo property in properties)
        {
            object[] attributes = property.GetCustomAttributes(true);
            foreach (object attribute in attributes)
            {
                if (attribute is ConnectionStringKeyAttribute prop)
                {
                    databaseKeys.AddRange(prop.Keys);
                }
            }
        }

        connectionStringParametersKey = databaseKeys;

        return databaseKeys;
    }
}
