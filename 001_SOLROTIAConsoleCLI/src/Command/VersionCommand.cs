/*
 * Prints the executing assembly's version, or "No version number" when the assembly name carries
 * none, and always exits with 0.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using SOLROTIA.Cli.Parser;
using SOLROTIA.Console.Common.Business.Argument;

namespace SOLROTIA.Console.CLI.Command
{
    internal class VersionCommand : SOLROTIACommand<SOLROTIACommandArguments>
    {
        public VersionCommand() : base("version", "Show Console version.")
        {
        }

        protected override int RunCommand(IEnumerable<string> args)
        {
            CliOutput.WriteLine(Assembly.GetExecutingAssembly().GetName().Version?.ToString() ?? "No version number");
            return 0;
        }
    }
}
