/*
 * Builds the security provider removal action and passes a caller-set confirmation callback
 * through the configuration.
 */
using SOLROTIA.Console.Common.Business.Action;
using SOLROTIA.Console.Common.Business.Action.Server.SecurityProvider;
using SOLROTIA.Console.Common.Business.Argument;
using SOLROTIA.Console.Common.Business.Helper.Log;
using System;

namespace SOLROTIA.Console.UI.Models;

class RemoveSecurityProviderCommand : BaseCliCommand<RemoveSecurityProviderArguments> {
    public RemoveSecurityProviderCommand( RemoveSecurityProviderArguments arguments ) : base( arguments ) { }

    /// <summary>
    /// Read once when ToConsoleAction runs, so set it beforehand. Changing it afterwards does not
    /// reach an action already built, and a null value is passed through unchanged.
    /// </summary>
    public Func<string, bool> Confirm { get; set; }

    public override IConsoleAction ToConsoleAction( ILogger logger ) {
        RemoveSecurityProviderConfiguration configuration = new RemoveSecurityProviderConfiguration( Arguments, logger ) { Confirm = Confirm };
        return new RemoveSecurityProviderAction( configuration );
    }
}
