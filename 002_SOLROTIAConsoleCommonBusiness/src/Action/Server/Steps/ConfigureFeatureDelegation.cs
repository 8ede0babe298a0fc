/*
 * Makes sure IIS lets the web application override five features: handlers, modules, and Windows,
 * Basic and anonymous authentication. Each feature is checked for the site and application pair
 * and unlocked only when it is not yet allowed, so running the step again changes nothing that is
 * already set. Run returns true, and any failure from the helper surfaces as an exception, which
 * OnException follows with a warning carrying manual instructions.
 */
using System;
using SOLROTIA.Console.Common.Business.Helper.IIS;

namespace SOLROTIA.Console.Common.Business.Action.Server.Steps;

// ReSharper disable once InconsistentNaming
internal class ConfigureFeatureDelegation : TaskChainStep<IDPSInstanceConfiguration>
{
    /// <summary>
    /// Passes true as the second base argument, the position that the other steps here call
    /// neverFails.
    /// </summary>
    public ConfigureFeatureDelegation(IDPSInstanceConfiguration configuration) : base(configuration, true)
    {
    }

    /// <summary>
    /// Keeps the base exception handling and then adds a warning that lists the features to set to
    /// Read/Write by hand.
    /// </summary>
    protected override void OnException(Exception exception)
    {
        base.OnException(exception);
        LogWarning(
            "Unable to configure feature delegation. Please ensure the feature delegation is set to Read/Write for these features:\r\n- Authentication - Windows\r\n- Authentication - Anonymous\r\n- Handler Mappings\r\n- Modules");
    }

    protected override bool Run()
    {
        // One helper serves all five checks, and every call takes the same website name and full
        // application name from the instance information.
        var iis = new IISHelper();

        // Handlers
        if (!iis.IsHandlersDelegationAllowed(this.Configuration.CurrentInstanceInformation.WebSiteName,
                this.Configuration.CurrentInstanceInformation.WebApplicationFullName))
        {
            // Logged only when a change is made; features that are already delegated pass without
            // a message.
            LogInfo("Allowing Handlers Feature Delegation...");
            iis.AllowHandlersFeatureDelegation(this.Configuration.CurrentInstanceInformation.WebSiteName,
                this.Configuration.CurrentInstanceInformation.WebApplicationFullName);
        }

        //Modules
        if (!iis.IsModulesDelegationAllowed(this.Configuration.CurrentInstanceInformation.WebSiteName,
                this.Configuration.CurrentInstanceInformation.WebApplicationFullName))
        {
            LogInfo("Allowing Modules Feature Delegation...");
            iis.AllowModulesFeatureDelegation(this.Configuration.CurrentInstanceInformation.WebSiteName,
                this.Configuration.CurrentInstanceInformation.WebApplicationFullName);
        }

        // Windows authentication
        if (!iis.IsWindowsAuthenticationDelegationAllowed(this.Configuration.CurrentInstanceInformation.WebSiteName,
                this.Configuration.CurrentInstanceInformation.WebApplicationFullName))
        {
            LogInfo("Allowing Windows Authentication Feature Delegation...");
            iis.AllowWindowsAuthenticationFeatureDelegation(this.Configuration.CurrentInstanceInformation.WebSiteName,
                this.Configuration.CurrentInstanceInformation.WebApplicationFullName);
        }

        // Basic authentication
        if (!iis.IsBasicAuthenticationDelegationAllowed(this.Configuration.CurrentInstanceInformation.WebSiteName,
                this.Configuration.CurrentInstanceInformation.WebApplicationFullName))
        {
            LogInfo("Allowing Basic Authentication Feature Delegation...");
            iis.AllowBasicAuthenticationFeatureDelegation(this.Configuration.CurrentInstanceInformation.WebSiteName,
                this.Configuration.CurrentInstanceInformation.WebApplicationFullName);
        }

        // Anonymous authentication
        if (!iis.IsAnonymousAuthenticationDelegationAllowed(this.Configuration.CurrentInstanceInformation.WebSiteName,
                this.Configuration.CurrentInstanceInformation.WebApplicationFullName))
        {
            LogInfo("Allowing Anonymous Authentication Feature Delegation...");
            iis.AllowAnonymousAuthenticationFeatureDelegation(this.Configuration.CurrentInstanceInformation.WebSiteName,
                this.Configuration.CurrentInstanceInformation.WebApplicationFullName);
        }

        // No helper result is checked, so reaching this line means every check and change ran
        // without throwing.
        return true;
    }
}
