/*
 * Saves the application pool, then creates the website if none by that name exists, or otherwise
 * saves the web application under the existing site. A new HTTPS site uses the certificate named
 * by thumbprint, or else a new self-signed one. The self-signed certificate's store and hash, and
 * the CreateWebsite flag, are recorded in the configuration so that DeleteDeployedIIS can undo
 * them.
 */
using Microsoft.Web.Administration;
using System;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using Daldevel.Utils;
using SOLROTIA.Common;
using SOLROTIA.Console.Common.Business.Exceptions;
using SOLROTIA.Console.Common.Business.Helper;
using SOLROTIA.Console.Common.Business.Helper.IIS;

namespace SOLROTIA.Console.Common.Business.Action.Server.Install.Steps;

internal class DeployIIS : InstallStep
{
	private IISHelper IISHelper { get; set; } = new IISHelper();

	public DeployIIS(InstallConfiguration configuration, bool neverFails = false, InstallStep? rollbackStep = null) : base(configuration, neverFails, rollbackStep)
	{
		CertificateHelper = new CertificateHelper();
	}

	private CertificateHelper CertificateHelper { get; set; }

	protected override bool Run()
	{
		SaveAppPool();

		// Whether a site exists decides between creating a whole site and adding an application to
		// it.
		if (!IISHelper.SiteExist(Configuration.WebsiteName))
		{
			CreateWebsite();
		}
		else
		{
			SaveWebApp();
		}

		return true;
	}



	/// <summary>
	/// Returns the certificate hash and its store, and throws when either one cannot be found.
	/// </summary>
	private static (byte[], string) FindCertificate(string? thumbprint)
	{
		var certificateInfo = new CertificateHelper().GetCertificate(thumbprint);
		string? store = certificateInfo.Item1;
		X509Certificate2? cert = certificateInfo.Item2;

		if (cert == null || string.IsNullOrWhiteSpace(store))
		{
			throw new SolrotiaException("Unable to find certificate: " + thumbprint);
		}

		return (cert.GetCertHash(), store);
	}

	private (byte[], string) CreateSelfSignedCertificate()
	{
		var certificateInfo = CertificateHelper.CreateSelfSignedCertificate();
		var certHash = certificateInfo.Item1;
		var store = certificateInfo.Item2;

		// Only a self-signed certificate is recorded, so rollback uninstalls it and never touches
		// a certificate the user supplied.
		Configuration.NewCertificateStore = store;
		Configuration.NewCertificateHash = certHash;

		return (Configuration.NewCertificateHash, store);
	}

	private void CreateWebsite()
	{
		var (certificateHash, certificateStore) = GetCertificate();

		IISHelper.CreateWebsite(Configuration.WebsiteName, Configuration.WebsiteProtocol, Configuration.WebsiteIpAddress, Configuration.WebsitePort, Configuration.Arguments.GetSolrotiaFullPath(), Configuration.ApplicationPoolName, Configuration.WebsiteHostName, certificateHash, certificateStore);

		// This is set only after creation succeeds, so rollback deletes the whole site only when
		// this step made it.
		Configuration.CreateWebsite = true;
	}

	private (byte[]?, string?) GetCertificate()
	{
		// The comparison is exact and case-sensitive: any protocol other than "https", such as
		// "HTTPS", gets no certificate.
		if (!Configuration.WebsiteProtocol.Equals("https"))
		{
			return (null, null);
		}

		if (!string.IsNullOrWhiteSpace(Configuration.Arguments.WebsiteCertificateThumbprint))
		{
			return FindCertificate(Configuration.Arguments.WebsiteCertificateThumbprint);
		}

		return CreateSelfSignedCertificate();
	}

	private void SaveAppPool()
	{
		LogInfo("Saving IIS AppPool configuration...");

		// .NET Core applications get an empty runtime version and others get v4.0, both in
		// Integrated pipeline mode.
		IISHelper.SaveApplicationPool(Configuration.ApplicationPoolName, Configuration.PreInstallInformation.IsNetCore() ? "" : "v4.0", ManagedPipelineMode.Integrated, Configuration.Arguments.AppPoolIdentityType, Configuration.Arguments.AppPoolUserName, Configuration.Arguments.AppPoolPassword);

		LogDone();
	}

	private void SaveWebApp()
	{
		LogInfo($"Saving IIS application '{Configuration.Arguments.WebApplicationName}' configuration...");

		IISHelper.SaveWebApplication(Configuration.WebsiteName, Configuration.Arguments.WebApplicationName, Configuration.Arguments.GetSolrotiaFullPath(), Configuration.ApplicationPoolName);

		LogDone();
	}
}
