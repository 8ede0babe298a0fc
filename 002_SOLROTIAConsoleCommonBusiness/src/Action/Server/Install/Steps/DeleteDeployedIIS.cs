/*
 * Undoes DeployIIS. It removes the application pool unless it existed before. Then, unless the
 * application existed, it deletes either the whole website, when DeployIIS created one, or only
 * the web application.
 */
using Microsoft.Web.Administration;
using System;
using SOLROTIA.Console.Common.Business.Helper;
using SOLROTIA.Console.Common.Business.Helper.IIS;

namespace SOLROTIA.Console.Common.Business.Action.Server.Install.Steps;

internal class DeleteDeployedIIS : InstallStep
{
	private IISHelper IISHelper { get; } = new IISHelper();

	public DeleteDeployedIIS(InstallConfiguration configuration, bool neverFails = false, InstallStep? rollbackStep = null) : base(configuration, neverFails, rollbackStep)
	{
	}

	protected override bool Run()
	{
		// This runs before the ExistingApplication check, so a newly created pool is removed even
		// when the application itself was already there.
		DeleteApplicationPool();

		if (Configuration.ExistingApplication)
		{
			return true;
		}

		// DeployIIS sets CreateWebsite only after it creates a site, so an existing site is never
		// deleted here.
		if (Configuration.CreateWebsite)
		{
			DeleteWebsite();
		}
		else
		{
			DeleteWebApplication();
		}
		return true;
	}

	private void DeleteApplicationPool()
	{
		if (Configuration.ExistingApplicationPool)
		{
			return;
		}

		LogInfo("Deleting IIS AppPool...");

		IISHelper.DeleteApplicationPool(Configuration.ApplicationPoolName);

		LogDone();
	}

	private void DeleteCertificate()
	{
		// Only the self-signed certificate that DeployIIS recorded is uninstalled. Certificates
		// chosen by thumbprint are never recorded, so they stay.
		if (string.IsNullOrWhiteSpace(Configuration.NewCertificateStore) || (Configuration.NewCertificateHash == null))
		{
			return;
		}

		LogInfo("Deleting self-signed certificate...");

		var certificateHelper = new CertificateHelper();
		certificateHelper.UninstallCertificate(Configuration.NewCertificateStore, Configuration.NewCertificateHash);

		LogDone();
	}

	private void DeleteWebApplication()
	{
		LogInfo($"Deleting IIS application '{Configuration.Arguments.WebApplicationName}'...");

		IISHelper.DeleteApplication(Configuration.WebsiteName, Configuration.Arguments.WebApplicationName);

		LogDone();
	}

	private void DeleteWebsite()
	{
		LogInfo($"Deleting IIS application '{Configuration.Arguments.WebApplicationName}'...");

		IISHelper.DeleteWebsite(Configuration.WebsiteName);

		LogDone();
		// The certificate is removed after the site that was bound to it.
		DeleteCertificate();
	}
}
