using System;

namespace SOLROTIA.Console.Common.Business.Database
{
    /// <summary>
    /// Represents an Azure AD user with JIT potential access through a specific group
    /// </summary>
    public record AzureADJITCVEPotentialUser(string User, string Group, DateTime LastDate);

    /// <summary>
    /// Represents a mapping between a data provider and a privilege set name
    /// </summary>
    public record ProviderPriviledgeSet (string ProviderName, string PriviledgeSetName);
}
