using System;
using System.ComponentModel;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using SOLROTIA.Console.Common.Attributes.Interfaces;

namespace SOLROTIA.Console.Common.Attributes.Readers
{
    /// <summary>
    /// Turns the argument attributes of a property into option prototypes of the command-line
    /// parser ("name|alias=" for a value, "name|alias" for a switch).
    /// </summary>
    public static class ArgumentAttributeReader
    {
        /// <summary>
        /// Returns the prototype of the visible names and the property's description.
        /// </summary>
        public static (string prototype, string description) GetOptions<T>(Expression<Func<T, object>> property)
        {
            var member = GetMember(property);
            var attribute = GetAttributes(member).FirstOrDefault(a => !a.Hidden)
                ?? throw new InvalidOperationException($"Property {member.Name} has no argument attribute.");

            return (ToPrototype(attribute), member.GetCustomAttribute<DescriptionAttribute>(true)?.Description);
        }

        /// <summary>
        /// Returns the prototype of the hidden names, or null when the property has none.
        /// </summary>
        public static string GetHiddenOptions<T>(Expression<Func<T, object>> property)
        {
            var attribute = GetAttributes(GetMember(property)).FirstOrDefault(a => a.Hidden);

            return attribute == null ? null : ToPrototype(attribute);
        }

        private static IArgumentAttribute[] GetAttributes(MemberInfo member)
        {
            return member.GetCustomAttributes(true).OfType<IArgumentAttribute>().Where(a => a.Names.Length > 0).ToArray();
        }

        private static MemberInfo GetMember<T>(Expression<Func<T, object>> property)
        {
            var body = property.Body;

            // Value-type properties are boxed to object, which wraps the member in a conversion.
            if (body is UnaryExpression { NodeType: ExpressionType.Convert or ExpressionType.ConvertChecked } unary)
            {
                body = unary.Operand;
            }

            return (body as MemberExpression)?.Member
                ?? throw new ArgumentException("The expression must select a property.", nameof(property));
        }

        private static string ToPrototype(IArgumentAttribute attribute)
        {
            return string.Join("|", attribute.Names) + (attribute.HasValue ? "=" : string.Empty);
        }
    }
}
