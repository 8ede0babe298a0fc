/*
 * Produces a least-permissions script for the scheduler and hands its text to a caller-supplied
 * callback. The command runs its action itself rather than through the console action path.
 */
using SOLROTIA.Console.Common.Business.Action;
using SOLROTIA.Console.Common.Business.Action.Server.Database.LeastPermissions.GenerateScript;
using SOLROTIA.Console.Common.Business.Argument;
using SOLROTIA.Console.Common.Business.Helper.Log;
using System;

namespace SOLROTIA.Console.UI.Models;

class GenerateSchedulerLeastPermissionsScriptCommand : BaseCliCommand<LeastPermissionsArguments> {
    public GenerateSchedulerLeastPermissionsScriptCommand( LeastPermissionsArguments arguments ) : base( arguments ) { }

    public bool GenerateScript( ILogger logger, Action<string> generateCallBack ) {
        GenerateSchedulerLeastPermissionsScriptConfiguration configuration = new GenerateSchedulerLeastPermissionsScriptConfiguration( Arguments, logger );
        // The callback is attached before the action is built, so the action has it from the
        // start; a null callback passes through as is.
        configuration.GenerateScriptCallBack = generateCallBack;
        GenerateSchedulerLeastPermissionsScriptAction action = new GenerateSchedulerLeastPermissionsScriptAction( configuration );
        // Runs synchronously and returns the action's own success flag.
        return action.Execute();
    }

    public override IConsoleAction ToConsoleAction( ILogger logger ) {
        // Always throws, so this command cannot become an IConsoleAction; GenerateScript is its
        // only way to run.
        throw new NotSupportedException();
    }
}
