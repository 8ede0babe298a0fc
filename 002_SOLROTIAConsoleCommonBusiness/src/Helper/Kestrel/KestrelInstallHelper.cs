/*
 * Builds default arguments for a Kestrel install with every optional feature enabled and HTTPS
 * left on. It then lets SqlExpressInstallHelper fill any empty database settings with defaults.
 */
using System;
using System.IO;
using SOLROTIA.Console.Common.Business.Argument;
using SOLROTIA.Console.Common.Business.Instance.Enums;


namespace SOLROTIA.Console.Common.Business.Helper.Kestrel;

public class KestrelInstallHelper
{
    private readonly InstallArguments arguments;

    public KestrelInstallHelper( InstallArguments arguments )
    {
        this.arguments = arguments;
    }

    public KestrelAdvancedInstallArguments GetInstallArguments()
    {
        // Each call produces a new random WebAppID, so two calls never share an id.
        var installArguments = new KestrelAdvancedInstallArguments
        {
            KestrelInstallation = true,
            InstanceType = InstanceType.Kestrel,
            SOLROTIAServerName = "Northwind Server",
            EnableTelemetry = true,
            EnableInternetAccess = true,
            EnablePwned = true,
            EnableGravatar = true,
            BlockTorExitNodes = true,
            EnablePushNotification = true,
            EnableServiceUpdateCheck = true,
            DisableHttps = false,
            SOLROTIAPath = GetDefaultInstallationFolder(),
            WebAppID = Guid.NewGuid().ToString()
        };
        // Runs after the object is built, so the database fields left empty above receive default
        // values.
        SqlExpressInstallHelper.ReplaceEmptyDatabaseInstallArgumentsWithDefault( installArguments );

        return installArguments;
    }

    private string GetDefaultInstallationFolder()
    {
        // %ProgramW6432% expands to the 64-bit Program Files folder, even when the process runs as
        // 32-bit.
        return Path.Combine( Environment.ExpandEnvironmentVariables( "%ProgramW6432%" ), "Northwind", "Northwind Server" );
    }
}
