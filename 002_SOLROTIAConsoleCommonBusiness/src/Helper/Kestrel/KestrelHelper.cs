/*
 * Applies a Kestrel-hosted instance's settings to Windows. It grants the configured service
 * account read access to the HTTPS certificate's private key file and to the encryption config
 * file, and it changes the Windows service's display name and log-on account through WMI. Each
 * public setter first checks which InstanceArguments were provided and does nothing when the
 * relevant ones were not. Certificate and endpoint settings are read from the appsettings.json
 * next to the DLL found under the installation path.
 */
using System;
using System.IO;
using System.Linq;
using System.Management;
using System.Security.AccessControl;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Security.Principal;
using System.ServiceProcess;
using SOLROTIA.Common.Manager;
using SOLROTIA.Console.Common.Business.Action.Server.Database.LeastPermissions;
using SOLROTIA.Console.Common.Business.Argument;
using SOLROTIA.Console.Common.Business.Helper.Log;
using SOLROTIA.Console.Common.Entities.AppSettingFileStructure;

namespace SOLROTIA.Console.Common.Business.Helper.Kestrel;

public class KestrelHelper
{
    private readonly string installationPath;
    private ILogger logger;

    public KestrelHelper( ILogger logger, string installationPath )
    {
        this.logger = logger;
        this.installationPath = installationPath;
    }

    /// <summary>
    /// Computed on each access, so it reflects the DLL at installationPath at call time.
    /// </summary>
    private SolrotiaDllProperties solrotiaDllProperties => SolrotiaDllProperties.GetSolrotiaDllProperties( installationPath );

    public X509Certificate2 GetCertificate()
    {
        // Reads the thumbprint from the Server section of the current appsettings.json.
        string certificateThumbprint = GetKestrelConfiguration().Server.CertificateThumbprint;

        // With no thumbprint configured, null is returned without touching any certificate store.
        if ( string.IsNullOrEmpty( certificateThumbprint ) )
        {
            return null;
        }

        return new CertificateHelper().GetCertificate( certificateThumbprint ).certificate;
    }

    public KestrelCertificateConfiguration GetCertificateConfiguration()
    {
        KestrelConfiguration kestrelConfiguration = GetKestrelConfiguration();
        // Null when the endpoint has no inline certificate store section.
        return kestrelConfiguration.Endpoints.HttpsInlineCertStore?.Certificate;
    }

    public void SetAccesRightOnCertificate( InstanceArguments arguments )
    {
        // Nothing is granted when HTTPS is not forced.
        if ( !arguments.ForceHttps.Value )
        {
            return;
        }

        // Skips unless a certificate argument or a service-account argument was given, because
        // only then can the key file or the account that reads it differ.
        if ( !IsCertificateChanged( arguments ) && !IsServiceAccountChanged( arguments ) )
        {
            return;
        }

        X509Certificate2 certificate = new CertificateHelper().GetCertificate( arguments.CertificateThumbprint.Value ).certificate;
        string uniqueKeyContainerName = string.Empty;

        // Get the name of the file that holds the private key
        if ( certificate.GetRSAPrivateKey() is RSACryptoServiceProvider rsa )
        {
            // Legacy CSP keys expose the key file name through their container info, and CNG keys
            // through the key's unique name. A key cannot be both types, so at most one branch
            // sets the name.
            uniqueKeyContainerName = rsa.CspKeyContainerInfo.UniqueKeyContainerName;
        }

        if ( certificate.GetRSAPrivateKey() is RSACng rsacng )
        {
            uniqueKeyContainerName = rsacng.Key.UniqueName;
        }

        // Empty here means the certificate has no RSA private key of either kind, so there is no
        // key file to locate.
        if ( string.IsNullOrEmpty( uniqueKeyContainerName ) )
        {
            throw new Exception( "No valid RSA key found" );
        }

        string keyLocation = FindKeyLocation( uniqueKeyContainerName );


        string keyPath = Path.Combine( keyLocation, uniqueKeyContainerName );

        // Get the file info of the certificate private key
        FileInfo file = new FileInfo( keyPath );

        // Get the current file's security settings so we can update it
        FileSecurity fileSecurity = new FileSecurity( keyPath, AccessControlSections.Access );

        // Adds a read rule to the key file's existing access list and keeps every entry already
        // there.
        AddKestrelServiceUser( fileSecurity, arguments );

        file.SetAccessControl( fileSecurity );
    }

    public void SetAccessRightOnEncryptionFile( InstanceArguments arguments )
    {
        if ( !IsServiceAccountChanged( arguments ) )
        {
            return;
        }

        string path = EncryptionConfigManager.GetConfigFilePath( installationPath );
        FileSecurity security = new FileSecurity( path, AccessControlSections.Access );

        // Turns off inheritance and drops the inherited rules, so only the explicit rules set
        // below apply to the file.
        security.SetAccessRuleProtection( true, false );

        // Clears the remaining explicit rules. Afterwards the file grants full control to the
        // running user and read access to the service account.
        RemovePreviousAccess( security );
        // Without this rule the running user would lose access to the file once the old rules are
        // gone.
        AddCurrentUser( security );
        AddKestrelServiceUser( security, arguments );

        FileInfo fileInfo = new FileInfo( path );
        fileInfo.SetAccessControl( security );
    }

    public void UpdateService( InstanceArguments arguments, string serviceName )
    {
        // Built from Name.Value even when Name was not provided, but used only when it was.
        string newDisplayName = $"Northwind Server ({arguments.Name.Value})";

        if ( arguments.Name.IsProvided )
        {
            UpdateDisplayName( serviceName, newDisplayName );
        }

        if ( IsServiceAccountChanged( arguments ) )
        {
            UpdateServiceAccount( serviceName, arguments );
        }
    }

    private void AddCurrentUser( FileSecurity security )
    {
        security.AddAccessRule( new FileSystemAccessRule( WindowsIdentity.GetCurrent().User, FileSystemRights.FullControl, AccessControlType.Allow ) );
    }

    private void AddKestrelServiceUser( FileSecurity security, InstanceArguments arguments )
    {
        IdentityReference identityReference;

        // An unparseable account string falls back to LocalService through GetServiceAccount.
        switch ( GetServiceAccount( arguments.KestrelServiceAccount.Value ) )
        {
            case ServiceAccount.LocalSystem:
                identityReference = new SecurityIdentifier( WellKnownSidType.LocalSystemSid, null );
                break;
            case ServiceAccount.LocalService:
                identityReference = new SecurityIdentifier( WellKnownSidType.LocalServiceSid, null );
                break;
            case ServiceAccount.NetworkService:
                identityReference = new SecurityIdentifier( WellKnownSidType.NetworkServiceSid, null );
                break;
            case ServiceAccount.User:
                // A named user is resolved by WindowsUserResolver and then looked up by account
                // name.
                identityReference = new NTAccount( GetResolvedServiceUsername( arguments ) );
                break;
            default:
                // Reached only for ServiceAccount values other than the four handled here.
                throw new NotSupportedException();
        }

        // The service account gets read access only, not write or full control.
        security.AddAccessRule( new FileSystemAccessRule( identityReference, FileSystemRights.Read, AccessControlType.Allow ) );
    }

    /// <summary>
    /// Searches the machine RSA and CNG key stores first, then the roaming CNG key store, then each
    /// per-user subfolder of the roaming RSA store; throws when the file is in none of them.
    /// </summary>
    private string FindKeyLocation( string uniqueKeyContainerName )
    {
        string machineKeysLocation = Path.Combine( Environment.GetFolderPath( Environment.SpecialFolder.CommonApplicationData ), "Microsoft", "Crypto", "RSA", "MachineKeys" );

        // The container name serves as the GetFiles search pattern, so a file with that name marks
        // the folder.
        if ( Directory.GetFiles( machineKeysLocation, uniqueKeyContainerName ).Length > 0 )
        {
            return machineKeysLocation;
        }

        string cngMachineKeysLocation = Path.Combine( Environment.GetFolderPath( Environment.SpecialFolder.CommonApplicationData ), "Microsoft", "Crypto", "Keys" );

        if ( Directory.Exists( cngMachineKeysLocation ) && Directory.GetFiles( cngMachineKeysLocation, uniqueKeyContainerName ).Length > 0 )
        {
            return cngMachineKeysLocation;
        }

        string cngUserKeysLocation = Path.Combine( Environment.GetFolderPath( Environment.SpecialFolder.ApplicationData ), "Microsoft", "Crypto", "Keys" );

        if ( Directory.Exists( cngUserKeysLocation ) && Directory.GetFiles( cngUserKeysLocation, uniqueKeyContainerName ).Length > 0 )
        {
            return cngUserKeysLocation;
        }

        string userKeysLocation = Path.Combine( Environment.GetFolderPath( Environment.SpecialFolder.ApplicationData ), "Microsoft", "Crypto", "RSA" );

        // Subfolders are searched in the order the file system returns them, and the first one
        // holding the file wins.
        string[] folders = Directory.GetDirectories( userKeysLocation );
        if ( folders.Length > 0 )
        {
            foreach ( string subFolderLocation in folders )
            {
                if ( Directory.GetFiles( subFolderLocation, uniqueKeyContainerName ).Length > 0 )
                {
                    return subFolderLocation;
                }
            }
        }

        throw new Exception( "Key not found on system" );
    }

    private KestrelConfiguration GetKestrelConfiguration()
    {
        // Path.GetDirectoryName of the DLL path gives its folder, and that folder's
        // appsettings.json is read again on every call.
        AppSettingsKestrelDataStore store = new AppSettingsKestrelDataStore( logger, Path.Combine( Path.GetDirectoryName( solrotiaDllProperties.Path ), "appsettings.json" ) );
        return store.GetKestrelConfiguration();
    }

    private string GetResolvedServiceUsername( InstanceArguments arguments )
    {
        ServiceAccount serviceAccount = GetServiceAccount( arguments.KestrelServiceAccount.Value );
        // Built-in accounts pass their enum name, for example "NetworkService", for the resolver
        // to map to a Windows account name.
        string username = serviceAccount == ServiceAccount.User ? arguments.KestrelServiceUsername.Value : serviceAccount.ToString();

        return WindowsUserResolver.GetUserName( serviceAccount, username );
    }

    private ServiceAccount GetServiceAccount( string serviceAccountstring )
    {
        // This Enum.TryParse overload is case-sensitive, so "localsystem" or an empty string falls
        // back to LocalService.
        if ( !Enum.TryParse( serviceAccountstring, out ServiceAccount serviceAccount ) )
        {
            return ServiceAccount.LocalService;
        }

        return serviceAccount;
    }

    private uint InvokeMethodOnService( string serviceName, string method, object[] accountParams )
    {
        // Builds a WMI object path with the service name placed between single quotes exactly as
        // given.
        string objPath = $"Win32_Service.Name='{serviceName}'";
        using ManagementObject service = new ManagementObject( new ManagementPath( objPath ) );
        // Returns the WMI method's numeric result; callers treat 0 as success and any other value
        // as failure.
        return (uint)service.InvokeMethod( method, accountParams );
    }

    private bool IsCertificateChanged( InstanceArguments arguments )
    {
        // Any one certificate argument counts as a change, even if its value matches the current
        // configuration.
        return arguments.CertificateLocation.IsProvided
               || arguments.CertificateStore.IsProvided
               || arguments.CertificateSubject.IsProvided
               || arguments.CertificateThumbprint.IsProvided;
    }

    private bool IsServiceAccountChanged( InstanceArguments arguments )
    {
        // A username or a password on its own also counts, since either one changes how the
        // service logs on.
        return arguments.KestrelServiceAccount.IsProvided || arguments.KestrelServiceUsername.IsProvided || arguments.KestrelServicePassword.IsProvided;
    }

    private void RemovePreviousAccess( FileSecurity security )
    {
        // Rules are read as SIDs, both explicit and inherited, and removed from the in-memory
        // security object; nothing reaches disk until SetAccessControl runs.
        foreach ( FileSystemAccessRule rule in security.GetAccessRules( true, true, typeof( SecurityIdentifier ) ).OfType<FileSystemAccessRule>() )
        {
            security.RemoveAccessRule( rule );
        }
    }

    private void UpdateDisplayName( string serviceName, string newDisplayName )
    {
        // Win32_Service.Change takes eleven arguments. The display name comes first, and each null
        // leaves the matching setting unchanged.
        object[] parameters =
        {
            newDisplayName,
            null,
            null,
            null,
            null,
            null,
            null,
            null,
            null,
            null,
            null
        };

        if ( InvokeMethodOnService( serviceName, "Change", parameters ) != 0 )
        {
            throw new Exception( "Unable to change the service's display name." );
        }
    }

    private void UpdateServiceAccount( string serviceName, InstanceArguments arguments )
    {
        string username = GetResolvedServiceUsername( arguments );
        // Only a named user sends a password, and built-in accounts get an empty one. The
        // exact-case comparison matches the case-sensitive parse in GetServiceAccount.
        string password = arguments.KestrelServiceAccount.Value.Equals( ServiceAccount.User.ToString() ) ? arguments.KestrelServicePassword.Value : string.Empty;

        // The seventh and eighth positions are the log-on account name and its password; all other
        // positions stay null, so those settings are unchanged.
        object[] parameters =
        {
            null,
            null,
            null,
            null,
            null,
            null,
            username,
            password,
            null,
            null,
            null
        };

        if ( InvokeMethodOnService( serviceName, "Change", parameters ) != 0 )
        {
            throw new Exception( "Unable to change the service's service account." );
        }
    }
}
