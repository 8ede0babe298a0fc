/*
 * Carries instance settings where most fields must tell an omitted option apart from one set to
 * its default value. Options wrapped in InstanceArgument record whether they were given alongside
 * the value. Plain nullable fields use null for the same purpose, and plain strings stay null when
 * not set. Two Action properties let a caller supply how instance details and instance lists are
 * displayed.
 */
using SOLROTIA.Console.Common.Attributes;
using SOLROTIA.Console.Common.Business.Instance.Enums;
using SOLROTIA.Console.Common.Business.Response.Interfaces;

namespace SOLROTIA.Console.Common.Business.Argument
{
    /// <summary>
    /// Pairs a value with a provided flag, so an explicit false, 0 or null can be told apart from
    /// an option that was never given.
    /// </summary>
    public class InstanceArgument<T>
    {
        public bool IsProvided { get; set; }
        public T Value { get; set; }
        /// <summary>
        /// A call with isProvided false is ignored, so it never clears an earlier import. Example:
        /// ImportArg(true, "a") then ImportArg(false, "b") leaves IsProvided true and Value "a". A
        /// later ImportArg(true, null) sets Value to null and keeps IsProvided true.
        /// </summary>
        public void ImportArg(
            bool isProvided,
            T value)
        {
            if (!isProvided)
            {
                return;
            }

            IsProvided = true;
            Value = value;
        }
    }

    public class InstanceArguments : SOLROTIACommandArguments
    {
        /// <summary>
        /// Wrapper properties are initialized here and are get-only, except
        /// KestrelServicePassword's private setter, so callers fill them through ImportArg rather
        /// than by assignment.
        /// </summary>
        public InstanceArgument<string> AccessUri { get; } = new InstanceArgument<string>();
        public InstanceArgument<string[]> AdditionalAccessUris { get; } = new InstanceArgument<string[]>();
        public InstanceArgument<bool> AllowInvalidCertificate { get; } = new InstanceArgument<bool>();
        public InstanceArgument<bool> AuthenticationWithMembership { get; } = new InstanceArgument<bool>();
        public InstanceArgument<string> CertificateLocation { get; } = new InstanceArgument<string>();
        public string CertificateName { get; set; }
        public InstanceArgument<string> CertificateStore { get; } = new InstanceArgument<string>();
        public InstanceArgument<string> CertificateSubject { get; } = new InstanceArgument<string>();
        public InstanceArgument<string> CertificateThumbprint { get; } = new InstanceArgument<string>();
        [SensitiveInformation]
        public string ConsoleSqlPassword { get; set; }
        public string ConsoleSqlUserID { get; set; }
        public InstanceArgument<string[]> CustomSqlProperties { get; } = new InstanceArgument<string[]>();
        public string DatabaseCatalog { get; set; }
        /// <summary>
        /// Nullable numbers and flags use null for "not given"; unlike the install arguments, they
        /// have no defaults.
        /// </summary>
        public int? DatabaseConnectionTimeout { get; set; }
        public string DatabaseFailoverPartner { get; set; }
        public string DatabaseFile { get; set; }
        public string DatabaseHost { get; set; }
        public bool? DatabaseIntegratedSecurity { get; set; }
        public int? DatabaseMaxPoolSize { get; set; }
        public int? DatabaseMinPoolSize { get; set; }
        public int? DatabaseRetryCount { get; set; }
        public int? DatabaseRetryInterval { get; set; }
        public bool? DatabaseTrustServerCertificate { get; set; }
        public DatabaseEngine? DatabaseType { get; set; }
        public bool? DatabaseUseEncryptedConnection { get; set; }
        /// <summary>
        /// Callbacks supplied by the caller; they may be left null, and nothing in this class
        /// invokes them.
        /// </summary>
        public Action<IInstanceDetailed> DisplayInstanceDetail { get; set; }
        public Action<IEnumerable<IInstanceSummary>> DisplayInstanceList { get; set; }
        public InstanceArgument<bool> EnableClientCertificateNegotiation { get; } = new InstanceArgument<bool>();
        public InstanceArgument<bool> EncryptConfiguration { get; } = new InstanceArgument<bool>();
        public InstanceArgument<bool> ForceHttps { get; } = new InstanceArgument<bool>();
        public string Instance { get; set; }
        /// <summary>
        /// A non-nullable enum, so an unset value reads as the enum's zero member.
        /// </summary>
        public InstanceType InstanceType { get; set; }
        public bool Json { get; set; }
        public bool List { get; set; }
        public InstanceArgument<bool> IsSqlAzure { get; } = new InstanceArgument<bool>();
        public InstanceArgument<string> KestrelInternalUrl { get; } = new InstanceArgument<string>();
        public InstanceArgument<string> KestrelServiceAccount { get; } = new InstanceArgument<string>();
        /// <summary>
        /// Like the SQL passwords below, this password wrapper carries the SensitiveInformation
        /// flag.
        /// </summary>
        [SensitiveInformation]
        public InstanceArgument<string> KestrelServicePassword { get; private set; } = new InstanceArgument<string>();
        public InstanceArgument<string> KestrelServiceUsername { get; } = new InstanceArgument<string>();
        public InstanceArgument<string> Name { get; } = new InstanceArgument<string>();
        public InstanceArgument<string> ReleaseType { get; } = new InstanceArgument<string>();
        public InstanceArgument<string> ServerDescription { get; } = new InstanceArgument<string>();
        /// <summary>
        /// The SQL passwords here are plain strings marked SensitiveInformation, while their user
        /// IDs carry no such flag.
        /// </summary>
        [SensitiveInformation]
        public string SchedulerSqlPassword { get; set; }
        public string SchedulerSqlUserID { get; set; }
        public InstanceArgument<bool> ShowNewVersionIndicator { get; } = new InstanceArgument<bool>();
        [SensitiveInformation]
        public string VaultSqlPassword { get; set; }
        public string VaultSqlUserID { get; set; }
    }
}
