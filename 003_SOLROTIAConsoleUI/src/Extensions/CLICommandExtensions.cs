/*
 * Maps between CLICommand values and the command-name strings attached to them through
 * CLICommandAttribute, using reflection over the enum's fields in both directions.
 */
using SOLROTIA.Console.UI.Attributes;
using SOLROTIA.Console.UI.Enums;

namespace SOLROTIA.Console.UI.Extensions
{
    using System.Linq;
    using System.Reflection;

    public static class CLICommandExtensions
    {
        /// <summary>
        /// Compares names exactly and case-sensitively, and returns the first matching field that
        /// GetFields yields. A name that matches no field gives CLICommand.NA.
        /// </summary>
        public static CLICommand FromCommandName(this string commandName)
        {
            var fields = typeof(CLICommand).GetFields();

            foreach (var field in fields)
            {
                if (field.GetCustomAttributes(typeof(CLICommandAttribute), false).FirstOrDefault() is CLICommandAttribute attribute && attribute.CommandName == commandName)
                {
                    var value = field.GetValue(null);

                    if (value is CLICommand result)
                    {
                        return result;
                    }
                }
            }

            return CLICommand.NA;
        }

        //Used in conjunction of CLICommandAttribute
        public static string GetCommandName(this CLICommand enumValue)
        {
            // A value not declared in the enum, such as a cast number, finds no member and falls
            // through to its plain ToString text.
            var members = enumValue
                .GetType()
                .GetMember(enumValue.ToString());

            if (members is { Length: > 0 })
            {
                var member = members[0];

                var attributes = member
                    .GetCustomAttributes(typeof(CLICommandAttribute), false);

                if (attributes is { } && attributes.Count() > 0)
                {
                    return ((CLICommandAttribute)attributes.ElementAt(0)).CommandName;
                }
            }

            return enumValue.ToString();
        }
    }
}
