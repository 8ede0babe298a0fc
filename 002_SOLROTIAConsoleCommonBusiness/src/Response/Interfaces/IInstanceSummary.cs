using SOLROTIA.Console.Common.Business.Instance.Enums;
using SOLROTIA.Console.Common.Business.Instance.Interfaces;
using System.ServiceProcess;

#nullable disable

namespace SOLROTIA.Console.Common.Business.Response.Interfaces
{
    /// <summary>
    /// Instance data returned to the UI and API; it is mutable, except that Id, InstanceType,
    /// IsValid and the two states are read-only.
    /// </summary>
    public interface IInstanceSummary
    {
        /// <summary>
        /// Trust all certificate or not for store certificate instance
        /// </summary>
        bool AllowInvalidCertificate { get; set; }

        /// <summary>
        /// Negotiate or require the browser to send TLS client certificate for store certificate instance
        /// <para>False for negotiate and true for require</para>
        /// </summary>
        bool EnableClientCertificateNegotiation { get; set; }

        /// <summary>
        /// Store certificate location for store certificate instance
        /// </summary>
        string StoreCertificateLocation { get; set; }

        /// <summary>
        /// Store certificate store for store certificate instance
        /// </summary>
        string StoreCertificateStore { get; set; }

        /// <summary>
        /// Store certificate subject name for store certificate instance
        /// </summary>
        string StoreCertificateSubject { get; set; }

        /// <summary>
        /// GUID of the web appliaction
        /// </summary>
        string WebAppID { get; set; }

        /// <summary>
        /// Public access URL that clients use to connect to the instance.
        /// </summary>
        string AccessUri { get; set; }

        /// <summary>
        /// List of additional public access URLs.
        /// </summary>
        string[] AdditionalAccessUris { get; set; }

        /// <summary>
        /// Service account used by the RDM gateway.
        /// </summary>
        ServiceAccount ApplicationServiceAccount { get; set; }

        /// <summary>
        /// Password for the user running the RDM application for the instance (RDM gateway only).
        /// </summary>
        string ApplicationServicePassword { get; set; }

        /// <summary>
        /// ServiceAccount of the service running the RDM application for the instance (RDM gateway only).
        /// </summary>
        string ApplicationServiceUsername { get; set; }

        /// <summary>
        /// Each flag enables one authentication source, and several may be true together.
        /// </summary>
        bool AuthenticationWithAzureAD { get; set; }
        bool AuthenticationWithDatabase { get; set; }
        bool AuthenticationWithDomain { get; set; }
        bool AuthenticationWithLocalMachine { get; set; }
        bool AuthenticationWithMembership { get; set; }
        
        /// <summary>
        /// The web and scheduler service's connection string set on the instance will be modified when this value is true
        /// </summary>
        bool CanModifyConnectionString { get; set; }

        /// <summary>
        /// Web site connection string (Database username + password)
        /// </summary>
        string ConsoleConnectionString { get; set; }

        /// <summary>
        /// Check if the instance's attachment storage key and data encryption keys are set and valid
        /// </summary>
        bool DataAtRestIsEncrypted { get; set; }

        /// <summary>
        /// This path property is only used when Jenkins is running a build (legacy)
        /// </summary>
        string DatabaseUpdateScriptsPath { get; set; }

        /// <summary>
        /// Database version required to run the instance
        /// </summary>
        int DatabaseVersion { get; set; }

        /// <summary>
        /// Instance host name
        /// </summary>
        string DnsName { get; set; }

        /// <summary>
        /// Enable windows authentication when supported by the instance
        /// </summary>
        bool EnabledWindowsAuthentication { get; set; }

        /// <summary>
        /// Determines whether to encrypt critical configuration data <para>(Database username/password, scheduler runner, settings)</para>.
        /// </summary>
        bool EncryptConfiguration { get; set; }

        /// <summary>
        /// Check whether all HTTP clients are redirected to HTTPS.
        /// </summary>
        bool ForceHttps { get; set; }

        /// <summary>
        /// True when the instance's attachment storage key is set
        /// </summary>
        bool HasAttachmentStorageKey { get; set; }

        /// <summary>
        /// True when the instance's data encryption key(s) are set
        /// </summary>
        bool HasDataEncryptionKey { get; set; }

        /// <summary>
        /// This value is only set on the Shell when a security provider is set in the database.
        /// </summary>
        bool HasSecurityProvider { get; set; }

        /// <summary>
        /// ID of the <see cref="InstanceType"/>.
        /// <para>NOTE: This value resides in the SOLROTIA InstanceManager metadata</para>
        /// </summary>
        string Id { get; }

        /// <summary>
        /// Installation path of the instance
        /// </summary>
        string InstallationPath { get; set; }

        /// <summary>
        /// Instance type <see cref="InstanceType"/>
        /// </summary>
        InstanceType InstanceType { get; }

        /// <summary>
        /// Can the Shell validate the instance's database connection
        /// </summary>
        bool IsConsoleDatabaseConnectionValid { get; set; }

        /// <summary>
        /// Can the Shell validate the instance password configuration (passwordConfig.json will be checked for instances)
        /// </summary>
        bool IsConsolePasswordConfigValid { get; set; }

        /// <summary>
        /// Can the Shell confirm the password of the instance is protected (Actually not implemented)
        /// </summary>
        bool IsConsolePasswordProtected { get; set; }

        /// <summary>
        /// Is the encryption configuration of an instance valid (only applicable to instances setup with server version 8+)
        /// </summary>
        bool IsEncryptionConfigValid { get; set; }

        /// <summary>
        /// Is scheduler database connection valid. (The scheduler service can establish a connection to the vault database)
        /// </summary>
        bool IsSchedulerDatabaseConnectionValid { get; set; }

        /// <summary>
        /// When the instance has a service (iis/kestrel), verify if it is installed
        /// </summary>
        bool IsServiceInstalled { get; set; }

        /// <summary>
        /// When the instance has a service (iis/kestrel), verify if it's running
        /// </summary>
        bool IsServiceRunning { get; set; }

        /// <summary>
        /// Can the Shell validate that an instance has the requirements to run this application (Needs rework) 
        /// </summary>
        bool IsValid { get; }

        /// <summary>
        /// Can the Shell validate the instance's database connection
        /// </summary>
        bool IsVaultDatabaseConnectionValid { get; set; }

        /// <summary>
        /// The instance's name as it should be displayed in the User Interface
        /// </summary>
        string Name { get; set; }

        /// <summary>
        /// Check if instance needs to be updated by comparing the database version with the installed version of the SOLROTIA server.
        /// </summary>
        bool NeedUpdate { get; set; }

        /// <summary>
        /// Type of release the instance was prepared with (General Availability or Pre-Release)
        /// </summary>
        ReleaseType ReleaseType { get; set; }

        /// <summary>
        /// The instance runtime's version (.NET in this case)
        /// </summary>
        string RuntimeVersion { get; set; }

        /// <summary>
        /// The scheduler service's connection string set on the instance.
        /// </summary>
        string SchedulerConnetionString { get; set; }

        /// <summary>
        /// Diagnostic mode for scheduler
        /// </summary>
        string SchedulerLogPath { get; set; }

        /// <summary>
        /// Can the shell communicate with the scheduler
        /// </summary>
        InstanceState SchedulerState { get; }

        /// <summary>
        /// (Optional) Server description
        /// </summary>
        string ServerDescription { get; set; }

        /// <summary>
        /// No longer used (implict use for the Console Setup) 
        /// </summary>
        bool ShowNewVersionIndicator { get; set; }

        /// <summary>
        /// Can the shell communicate with the web application (in cas of IIS service, it will be managed by IIS)
        /// </summary>
        InstanceState State { get; }

        /// <summary>
        ///  The web service's connection string set on the instance
        /// </summary>
        string VaultConnetionString { get; set; }

        /// <summary>
        /// Application version for web application
        /// </summary>
        string Version { get; set; }

        /// <summary>
        /// Fill instance to data the WebAPI's response entity
        /// </summary>
        /// <param name="instanceInformation"><see cref="IInstanceInformation"/></param>
        void FillFromInstanceInformation(IInstanceInformation instanceInformation);

        /// <summary>
        /// Instance url.
        /// </summary>
        /// <param name="path">Path to append to the url</param>
        /// <returns></returns>
        string GetUrl(string path = null);

        /// <summary>
        /// Is instance is running
        /// </summary>
        /// <returns></returns>
        bool IsApplicationStarted();

        /// <summary>
        /// Test DNS resolution 
        /// </summary>
        /// <returns></returns>
        bool IsDnsNameValid();

        /// <summary>
        /// Whether the instance answers at all; this is separate from IsApplicationStarted and from
        /// the State property.
        /// </summary>
        bool IsOnline();
    }
}
