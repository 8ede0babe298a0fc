/*
 * Implements "db get-version". It runs an action that reports the database version through a
 * callback, which writes the version to standard output, and maps the action's result to exit code
 * 0 or 1.
 */
using System.Collections.Generic;
using SOLROTIA.Console.Common.Business.Action.Server.Database.GetVersion;
using SOLROTIA.Console.Common.Business.Argument;

namespace SOLROTIA.Console.CLI.Command.Server.Database
{
    class GetVersionCommand : DatabaseCommand
    {
        public GetVersionCommand() : this("get-version")
        {
        }

        /// <summary>
        /// The private constructor lets the same command be built under a different prototype name
        /// with the same description.
        /// </summary>
        private GetVersionCommand(string prototype) : base(prototype, "Get the Daldevel Server database version")
        {
        }

        /// <summary>
        /// Supplies "getVersion" as an alternate spelling that runs exactly the same command.
        /// </summary>
        public override IEnumerable<BaseSOLROTIACommand> GetAlternateCommands()
        {
            yield return new GetVersionCommand("getVersion");
        }

        protected override int RunCommand(IEnumerable<string> args)
        {
            // The callback writes the bare version straight to the console instead of the logger,
            // so the output contains only the version value.
            GetVersionAction action = new GetVersionAction(new GetVersionConfiguration(Arguments, Logger)
            {
                GetVersionCallBack = (version) => System.Console.WriteLine(version)
            });

            if (!action.Execute())
            {
                return 1;
            }

            return 0;
        }
    }
}
