/*
 * Writes install settings into the web application's configuration, in this order: connection
 * strings, then the gateway rewrite rule when that gateway is installed, then client certificate
 * negotiation. The connection string store comes from a factory keyed on the web application name,
 * the website name, the DLL properties and the installation path. A failed negotiation update
 * throws SolrotiaException. Run otherwise returns true.
 */
using System;
using SOLROTIA.Console.Common.Business.Exceptions;
using SOLROTIA.Console.Common.Business.Helper;
using SOLROTIA.Console.Common.Business.Helper.ConnectionStrings;

namespace SOLROTIA.Console.Common.Business.Action.Server.Install.Steps;

internal class ConfigureWebConfig : InstallStep
{
	public ConfigureWebConfig(InstallConfiguration configuration, bool neverFails = false, InstallStep? rollbackStep = null) : base(configuration, neverFails, rollbackStep)
	{
	}

	private SolrotiaDllProperties? solrotiaDllProperties;

	protected override bool Run()
	{
		// CurrentInstanceInformation must already be set by an earlier step, because the
		// null-forgiving operators assume it.
		solrotiaDllProperties = SolrotiaDllProperties.GetSolrotiaDllProperties(Configuration!.CurrentInstanceInformation!.InstallationPath);

		IConnectionStringDataStore connectionStringDataStore = ConnectionStringDataStoreFactory.Get(
			Configuration.Arguments!.WebApplicationName,
			Configuration.WebsiteName,
			SolrotiaDllProperties.GetSolrotiaDllProperties(Configuration.CurrentInstanceInformation.InstallationPath),
			Logger, Configuration.CurrentInstanceInformation.InstallationPath);

		ConfigureConnectionStrings(connectionStringDataStore);

		WebConfigHelper webConfigHelper = new WebConfigHelper(Configuration.WebsiteName, Configuration.Arguments.WebApplicationName, Configuration.CurrentInstanceInformation.InstallationPath, Logger);

		if (Configuration.Arguments.InstallDaldevelGateway)
		{
			ConfigureDaldevelGatewayRule(webConfigHelper);
		}

		ConfigureClientCertificateNegotiation(webConfigHelper);

		return true;
	}

	private void ConfigureClientCertificateNegotiation(WebConfigHelper webConfigHelper)
	{
		LogInfo("Configuring client certificate negotiation...");

		// The helper returns false on failure, and that is turned into an exception that aborts
		// the step.
		if (!webConfigHelper.SetClientCertificateNegotiation(Configuration!.Arguments!.EnableClientCertificateNegotiation))
		{
			throw new SolrotiaException("Failed to configure client certificate negotiation in web.config.");
		}

		LogDone();
	}

	private void ConfigureConnectionStrings(IConnectionStringDataStore connectionStringDataStore)
	{
		LogInfo("Configuring the connection string...");

		// The console, vault and scheduler connection strings are written together in one call.
		var connectionStrings = new Entities.AppSettingFileStructure.ConnectionStrings
		{
			LocalSqlServer = Configuration!.ConsoleConnectionString,
			VaultConnectionString = Configuration.VaultConnectionString,
			SchedulerConnectionString = Configuration.SchedulerConnectionString
		};
		// The first argument asks for encryption, so connection strings are stored encrypted
		// unless DisableEncryptConfig is set.
		connectionStringDataStore.SetConnectionStrings(!Configuration.DisableEncryptConfig, connectionStrings);
		LogDone();
	}

	private void ConfigureDaldevelGatewayRule(WebConfigHelper webConfigHelper)
	{
		LogInfo("Configuring the rewrite rules for Vendor Gateway...");

		// The rewrite rule forwards traffic to the gateway's HTTP listener port.
		webConfigHelper.SetDaldevelGatewayRewriteRule(Configuration!.Arguments!.GatewayHttpListenerPort);
		LogDone();
	}
}
