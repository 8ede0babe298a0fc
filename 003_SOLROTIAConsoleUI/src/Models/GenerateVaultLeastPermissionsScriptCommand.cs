/*
 * Produces a least-permissions script for the vault and passes its text to a caller-supplied
 * callback. The command runs its action directly instead of through the console action path.
 */
using SOLROTIA.Console.Common.Business.Action;
using SOLROTIA.Console.Common.Business.Action.Server.Database.LeastPermissions.GenerateScript;
using SOLROTIA.Console.Common.Business.Argument;
using SOLROTIA.Console.Common.Business.Helper.Log;
using System;

namespace SOLROTIA.Console.UI.Models;

public class GenerateVaultLeastPermissionsScriptCommand : BaseCliCommand<LeastPermissionsArguments> {
    public GenerateVaultLeastPermissionsScriptCommand( LeastPermissionsArguments arguments ) : base( arguments ) { }

    public bool GenerateScript( ILogger logger, Action<string> generateCallBack ) {
        GenerateVaultLeastPermissionsScriptConfiguration configuration = new GenerateVaultLeastPermissionsScriptConfiguration( Arguments, logger );
        // The callback is set on the configuration before the action is built from it; null passes
        // through unchanged.
        configuration.GenerateScriptCallBack = generateCallBack;
        GenerateVaultLeastPermissionsScriptAction action = new GenerateVaultLeastPermissionsScriptAction( configuration );
        // Blocks until the action finishes and returns its success flag.
        return action.Execute();
    }

    public override IConsoleAction ToConsoleAction( ILogger logger ) {
        // Always throws, so GenerateScript is the only way to run this command.
        throw new NotSupportedException();
    }
}
