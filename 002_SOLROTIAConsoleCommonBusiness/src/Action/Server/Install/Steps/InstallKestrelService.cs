/*
 * Registers the Kestrel-hosted server as a Windows service named after the web app ID, then starts
 * it. When the parsed account type is a user account, it first checks that the user holds the
 * right to log on as a service and tries to grant it if missing. A failed grant is only logged and
 * does not stop registration.
 */
using SOLROTIA.Console.Common.Business.Action.Server.Database.LeastPermissions;
using SOLROTIA.Console.Common.Business.Argument;
using SOLROTIA.Console.Common.Business.Helper;
using SOLROTIA.Console.Common.Business.Helper.Security;
using System;
using System.IO;
using System.ServiceProcess;

namespace SOLROTIA.Console.Common.Business.Action.Server.Install.Steps;

internal class InstallKestrelService : InstallStep
{
    private KestrelAdvancedInstallArguments kestrelArguments;
    public InstallKestrelService(KestrelInstallConfiguration configuration) : base(configuration, true)
    {
        kestrelArguments = configuration.KestrelArguments;
    }

    protected override bool Run()
    {
        LogInfo("Installing Daldevel Server Service...");

        // A null or unparsable type string falls back to LocalService. Enum.TryParse without the
        // ignoreCase flag is case-sensitive, so "User" selects the user branch but "user" does
        // not.
        ServiceAccount kestrelServiceAccountType = Enum.TryParse(kestrelArguments.KestrelServiceAccountType, out ServiceAccount parsedAccount)
            ? parsedAccount
            : ServiceAccount.LocalService;

        if (kestrelServiceAccountType == ServiceAccount.User)
        {
            string user = WindowsUserResolver.GetUserName(kestrelServiceAccountType, kestrelArguments.KestrelServiceAccountUsername);
            if (!SecurityHelper.TestPrivilege(user, "SeServiceLogonRight"))
            {
                if (!SecurityHelper.GrantPrivilege(user, "SeServiceLogonRight"))
                {
                    LogError("Failed to grant SeServiceLogonRight privilege to the user. You need to grant this privilege to the user manually.");
                }
            }
        }


        // The service name includes the web app ID, so each web app gets its own service name.
        ServiceHelper kestrelServiceHelper = new ServiceHelper("Daldevel_Server_Kestrel (" + Configuration.InstallArguments.WebAppID + ")");

        // Registration takes KestrelServiceAccount and the username and password from the
        // arguments, while the parsed account type above is used only for the logon-right check.
        kestrelServiceHelper.Register(
            "Daldevel Server (" + Configuration.InstallArguments.SOLROTIAServerName + ")",
            Configuration.InstallArguments.SOLROTIAServerDescription ?? "",
            Path.Combine(Configuration.InstallationPath, "Daldevel.Server.Service.Kestrel.exe"),
            kestrelArguments.KestrelServiceAccount,
            kestrelArguments.KestrelServiceAccountUsername,
            kestrelArguments.KestrelServiceAccountPassword);

        LogInfo("Starting Daldevel Server Service...");
        kestrelServiceHelper.Start();
        LogDone();
        return true;
    }
}
