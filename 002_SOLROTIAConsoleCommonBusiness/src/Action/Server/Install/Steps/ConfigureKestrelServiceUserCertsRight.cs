/*
 * Grants the Kestrel service account read access to the private key file of the HTTPS certificate.
 * Run looks the certificate up by thumbprint. AddAccessToCertificate takes the key's unique
 * container name from either a CryptoAPI or a CNG RSA key. FindKeyLocation finds the folder
 * holding a file of that name, and AddKestrelServiceUser adds an allow-read rule for the account
 * to that file. The step does nothing when HTTPS is disabled, and it logs failures instead of
 * throwing, so Run returns true in every case.
 */
using System.IO;
using System.ServiceProcess;
using System.Security.Cryptography.X509Certificates;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Security.Cryptography;
using SOLROTIA.Console.Common.Business.Argument;
using SOLROTIA.Console.Common.Business.Helper;

namespace SOLROTIA.Console.Common.Business.Action.Server.Install.Steps;

internal class ConfigureKestrelServiceUserCertsRight : InstallStep
{
	public ConfigureKestrelServiceUserCertsRight(KestrelInstallConfiguration configuration) : base(configuration, true, null)
	{
		KestrelArguments = configuration.KestrelArguments;
	}

	/// <summary>
	/// Taken once from the configuration at construction. It supplies the thumbprint and the user
	/// name, while the account kind is read from Configuration.Arguments.
	/// </summary>
	private KestrelAdvancedInstallArguments KestrelArguments { get; }

	protected override bool Run()
	{
		if (Configuration.Arguments.DisableHttps)
		{
			return true;
		}
		LogInfo("Configuring Kestrel service user certificate rights...");

		try
		{
			CertificateHelper helper = new CertificateHelper();
			// GetCertificate returns a tuple whose Item1 is the store and Item2 the certificate;
			// only the certificate is needed here.
			X509Certificate2? cert =  helper.GetCertificate(KestrelArguments.StoreCertificateThumbprint).Item2;
			if(cert != null)
			{
				AddAccessToCertificate(cert, KestrelArguments.KestrelServiceAccountUsername);
			}
			else
			{
				// A missing certificate is only logged, and the step still reports success.
				LogError("Certificate not found.");
			}
		}
		catch (Exception ex)
		{
			// This catch also receives the errors thrown further down, such as "No valid RSA key
			// found", "Key not found on system" and NotSupportedException, so none of them stops
			// the install.
			LogError($"Error when trying to set certificate rights: {ex.Message}");
		}

		LogDone();
		return true;
	}

	private void AddAccessToCertificate(X509Certificate2 certificate, string user)
	{
		string uniqueKeyContainerName = string.Empty;
		// A CryptoAPI key comes back as RSACryptoServiceProvider and a CNG key as RSACng, so both
		// casts are tried. Whichever one matches sets the container name, which is also the key
		// file's name.
		RSACryptoServiceProvider? rsa = certificate.GetRSAPrivateKey() as RSACryptoServiceProvider;
		if (rsa != null)
		{
			uniqueKeyContainerName = rsa.CspKeyContainerInfo.UniqueKeyContainerName;
		}

		RSACng? cng = certificate.GetRSAPrivateKey() as RSACng;
		if(cng != null)
		{
			uniqueKeyContainerName = cng.Key.UniqueName;
		}

		if(string.IsNullOrEmpty(uniqueKeyContainerName))
		{
			throw new Exception("No valid RSA key found");
		}
		// FindKeyLocation returns only the folder; the file name is the container name itself.
		string path = FindKeyLocation(uniqueKeyContainerName);

		AddKestrelServiceUser(path, uniqueKeyContainerName);
	}

	private void AddKestrelServiceUser(string filePath, string fileName)
	{
		var argument = Configuration.Arguments as KestrelAdvancedInstallArguments;
		string fullPath = Path.Combine(filePath, fileName);

		// Loading the existing access rules means the new rule is added to the file's current ACL
		// instead of replacing it.
		FileSecurity fileSecurity = new FileSecurity(fullPath, AccessControlSections.Access);
#pragma warning disable CA1416 // This call site is reachable on all platforms. 'IdentityReference.CreateAccount(SecurityIdentifier, IdentityReferenceCollection, IdentityReferenceCollection)' is unsupported on: 'ios', 'maccatalyst', 'tvos'
		// Built-in service accounts map to their well-known SIDs, and User resolves the configured
		// account name. Any other value throws NotSupportedException.
		IdentityReference? identity = argument.KestrelServiceAccount switch
		{
			ServiceAccount.LocalSystem => new SecurityIdentifier(WellKnownSidType.LocalSystemSid, null),
			ServiceAccount.LocalService => new SecurityIdentifier(WellKnownSidType.LocalServiceSid, null),
			ServiceAccount.NetworkService => new SecurityIdentifier(WellKnownSidType.NetworkServiceSid, null),
			ServiceAccount.User => new NTAccount(argument.KestrelServiceAccountUsername),
			_ => throw new NotSupportedException()
		};
#pragma warning restore CA1416 // This call site is reachable on all platforms. 'IdentityReference.CreateAccount(SecurityIdentifier, IdentityReferenceCollection, IdentityReferenceCollection)' is unsupported on: 'ios', 'maccatalyst', 'tvos'

		// Read is the only right granted, which is enough for the service to load the private key.
		fileSecurity.AddAccessRule(new FileSystemAccessRule(identity, FileSystemRights.Read, AccessControlType.Allow));

		// Nothing changes on disk until the modified ACL is written back here.
		new FileInfo(fullPath).SetAccessControl(fileSecurity);
	}

	/// <summary>
	/// Looks in the machine RSA and CNG key stores first, then in the current user's CNG key folder,
	/// then in each subfolder of the current user's RSA key folder. It throws when none holds the key.
	/// </summary>
	private string FindKeyLocation(string uniqueKeyContainerName)
	{
		var rsaPath = "Microsoft\\Crypto\\RSA\\MachineKeys";
		var path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), rsaPath);
		// The container name is passed as the search pattern, so this matches a file with exactly
		// that name.
		if (Directory.GetFiles(path, uniqueKeyContainerName).Length > 0)
		{
			return path;
		}

		// Machine-wide CNG keys.
		var cngPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Microsoft\\Crypto\\Keys");
		if (Directory.Exists(cngPath) && Directory.GetFiles(cngPath, uniqueKeyContainerName).Length > 0)
		{
			return cngPath;
		}

		// ApplicationData is the current user's roaming profile, so a key held by another user is
		// not found here.
		cngPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Microsoft\\Crypto\\Keys");
		if (Directory.Exists(cngPath) && Directory.GetFiles(cngPath, uniqueKeyContainerName).Length > 0)
		{
			return cngPath;
		}

		path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Microsoft\\Crypto\\RSA");
		// The per-user RSA store keeps its keys in subfolders, so each subfolder is searched in
		// turn.
		var directories = Directory.GetDirectories(path);
		foreach (var directory in directories)
		{
			if (Directory.GetFiles(directory, uniqueKeyContainerName).Length > 0)
			{
				return directory;
			}
		}

		throw new Exception("Key not found on system");
	}

}
