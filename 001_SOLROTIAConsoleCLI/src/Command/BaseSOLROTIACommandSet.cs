/*
 * Command set that, whenever a command is added, also registers each of that command's alternate
 * commands under the alternate's own name, passing true as the extra argument.
 */
using System;
using SOLROTIA.Cli.Parser;

namespace SOLROTIA.Console.CLI.Command
{
    internal class BaseSOLROTIACommandSet : CommandSet
    {
        public BaseSOLROTIACommandSet(string suite, Converter<string, string> localizer = null) : base(suite, localizer)
        {
        }

        public new void Add(BaseSOLROTIACommand command)
        {
            base.Add(command);

            foreach (var alternatCommand in command.GetAlternateCommands())
            {
                this.Add(alternatCommand, alternatCommand.Name, true);
            }
        }
    }
}
