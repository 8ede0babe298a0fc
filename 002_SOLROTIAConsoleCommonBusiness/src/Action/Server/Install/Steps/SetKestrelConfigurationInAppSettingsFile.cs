/*
 * Writes the Kestrel endpoint settings from the install arguments into the appsettings.json file
 * in the folder of the installed server DLL. Run looks up the DLL properties from the current
 * instance's installation path and keeps them in a field. ConfigureKestrelEndpoints reads that
 * field, so it must run after the lookup.
 */
using SOLROTIA.Console.Common.Business.Argument;
using SOLROTIA.Console.Common.Business.Helper;
using SOLROTIA.Console.Common.Business.Helper.Kestrel;
using SOLROTIA.Console.Common.Business;
using System;
using System.IO;

namespace SOLROTIA.Console.Common.Business.Action.Server.Install.Steps;

internal class SetKestrelConfigurationInAppSettingsFile : InstallStep
{
    private SolrotiaDllProperties solrotiaDllProperties;
    public SetKestrelConfigurationInAppSettingsFile(
        InstallConfiguration configuration,
        bool neverFails = false,
        InstallStep rollbackStep = null) : base(configuration, neverFails, rollbackStep)
    {
    }

    protected override bool Run()
    {
        solrotiaDllProperties = SolrotiaDllProperties.GetSolrotiaDllProperties(Configuration.CurrentInstanceInformation.InstallationPath);

        ConfigureKestrelEndpoints();
        return true;
    }

    private void ConfigureKestrelEndpoints()
    {
        LogInfo("Configuring the Kestrel endpoints...");

        // appsettings.json is expected beside the SOLROTIA DLL.
        AppSettingsKestrelDataStore settingStore = new AppSettingsKestrelDataStore(Logger, Path.Combine(Path.GetDirectoryName(solrotiaDllProperties.Path), "appsettings.json"));
        // At run time Configuration.Arguments must actually be a KestrelAdvancedInstallArguments.
        // Otherwise the cast through object throws InvalidCastException.
        settingStore.SetKestrelConfiguration((Argument.KestrelAdvancedInstallArguments)(object)Configuration.Arguments);
        LogDone();
    }
}
