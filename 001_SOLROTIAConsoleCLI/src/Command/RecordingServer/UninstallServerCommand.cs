/*
 * Defines the "uninstall" command: two flag options fill its arguments, then RunCommand builds an
 * uninstall action from the logger and those arguments, runs it, and returns 1 on failure or 0
 * after logging success.
 */
using SOLROTIA.Cli.Parser;
using SOLROTIA.Console.Common.Business.Action.RecordingServer.UninstallRecordingServer;
using SOLROTIA.Console.Common.Business.Argument;

namespace SOLROTIA.Console.CLI.Command.RecordingServer;

internal class UninstallServerCommand : SOLROTIACommand<UninstallRecordingServerArguments>
{
   public UninstallServerCommand() : base("uninstall", "Uninstall recording server")
   {
      Options = new ArgumentOptionSet<UninstallRecordingServerArguments>
      {
         { a => a.Verbose, a => Arguments.Verbose = !string.IsNullOrEmpty(a) },
         { a => a.RemoveOutputFolder, a => Arguments.RemoveOutputFolder = !string.IsNullOrEmpty(a) }
      };
   }

   protected override int RunCommand(IEnumerable<string> args)
   {
      var action = new UninstallRecordingServerAction(new UninstallRecordingServerConfiguration(Logger, Arguments));

      var result = action.Execute();

      if (!result)
      {
         return 1;
      }
      
      Logger.LogInfo("Uninstallation successful");
      return 0;
   }
}
