using System;
using System.Reflection;

namespace SOLROTIA.Cli.Parser
{
    /// <summary>
    /// The one CommandSet member the callers use that Mono.Options (the parser behind this
    /// namespace) keeps internal.
    /// </summary>
    internal static class CommandSetExtensions
    {
        private const BindingFlags Internal = BindingFlags.Instance | BindingFlags.NonPublic;

        /// <summary>
        /// Adds a command whose help entry carries the given name and, when hidden, is left out of
        /// this set's help listing (a parent set lists nested commands again, unhidden); done
        /// through Mono.Options' own internal AddCommand and CommandOption.
        /// </summary>
        public static CommandSet Add(this CommandSet commandSet, Command command, string name, bool hidden)
        {
            typeof(CommandSet).GetMethod("AddCommand", Internal).Invoke(commandSet, new object[] { command });
            var options = (OptionSet)typeof(CommandSet).GetProperty("Options", Internal).GetValue(commandSet);
            var optionType = typeof(CommandSet).Assembly.GetType("Mono.Options.CommandOption", true);
            options.Add((Option)Activator.CreateInstance(optionType, command, name, hidden));
            return commandSet;
        }
    }
}
