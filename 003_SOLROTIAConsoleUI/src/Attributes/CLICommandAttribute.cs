/*
 * Attribute for fields only, carrying the command-line text tied to that field.
 */
using System;

namespace SOLROTIA.Console.UI.Attributes
{
    [AttributeUsage(AttributeTargets.Field)]
    public class CLICommandAttribute : Attribute
    {
        public CLICommandAttribute(string commandName)
        {
            this.CommandName = commandName;
        }

        public string CommandName { get; set; }
    }
}
