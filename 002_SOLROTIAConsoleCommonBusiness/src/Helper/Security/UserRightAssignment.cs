namespace SOLROTIA.Console.Common.Business.Helper.Security
{
    /// <summary>
    /// Windows user-right constants granted to service accounts.
    /// </summary>
    public static class UserRightAssignment
    {
        // Log on as a service https://docs.microsoft.com/en-us/windows/security/threat-protection/security-policy-settings/log-on-as-a-service
        public const string LogOnAsService = "SeServiceLogonRight";
    }
}
