using System;
using System.ServiceProcess;

namespace SOLROTIA.Console.Common.Business.Action.Server.Database.LeastPermissions;

/// <summary>
/// The Windows account name a service runs as, in the DOMAIN\user form that database logins,
/// service registration and privilege grants expect.
/// </summary>
internal static class WindowsUserResolver
{
    /// <summary>
    /// Built-in accounts give their NT AUTHORITY name whatever the username; a user account keeps
    /// its domain (DOMAIN\user or user@domain) and an unqualified name is taken as a local account
    /// of this machine.
    /// </summary>
    public static string GetUserName(ServiceAccount serviceAccount, string userName)
    {
        switch (serviceAccount)
        {
            case ServiceAccount.LocalSystem:
                return @"NT AUTHORITY\SYSTEM";
            case ServiceAccount.LocalService:
                return @"NT AUTHORITY\LOCAL SERVICE";
            case ServiceAccount.NetworkService:
                return @"NT AUTHORITY\NETWORK SERVICE";
        }

        if (string.IsNullOrWhiteSpace(userName))
        {
            return userName;
        }

        userName = userName.Trim();
        if (userName.StartsWith(@".\", StringComparison.Ordinal))
        {
            return Environment.MachineName + userName.Substring(1);
        }

        return userName.Contains('\\') || userName.Contains('@') ? userName : $@"{Environment.MachineName}\{userName}";
    }
}
