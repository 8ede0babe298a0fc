using System;
using System.Linq;
using SOLROTIA.Console.Common.Attributes.Interfaces;

namespace SOLROTIA.Console.Common.Attributes
{
    /// <summary>
    /// Option that takes a value, shown in the help text.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class ArgumentAttribute : Attribute, IArgumentAttribute
    {
        public ArgumentAttribute(string name, params string[] aliases)
        {
            Names = new[] { name }.Concat(aliases ?? Array.Empty<string>()).ToArray();
        }

        public string[] Names { get; }

        public virtual bool HasValue => true;

        public virtual bool Hidden => false;
    }

    /// <summary>
    /// Switch without a value, shown in the help text.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class ArgumentNonValueAttribute : ArgumentAttribute
    {
        public ArgumentNonValueAttribute(string name, params string[] aliases) : base(name, aliases)
        {
        }

        public override bool HasValue => false;
    }

    /// <summary>
    /// Older or alternative names of an option that takes a value; accepted but not shown.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class HiddenArgumentAttribute : ArgumentAttribute
    {
        public HiddenArgumentAttribute(string name, params string[] aliases) : base(name, aliases)
        {
        }

        public override bool Hidden => true;
    }

    /// <summary>
    /// Older or alternative names of a switch; accepted but not shown.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class HiddenArgumentNonValueAttribute : ArgumentAttribute
    {
        public HiddenArgumentNonValueAttribute(string name, params string[] aliases) : base(name, aliases)
        {
        }

        public override bool HasValue => false;

        public override bool Hidden => true;
    }

    /// <summary>
    /// Marks a property whose value is cleared before the arguments are written out.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class SensitiveInformationAttribute : Attribute
    {
    }

    /// <summary>
    /// Connection string keywords that a connection setting is read from and written to.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class ConnectionStringKeyAttribute : Attribute
    {
        public ConnectionStringKeyAttribute(params string[] keys)
        {
            Keys = keys ?? Array.Empty<string>();
        }

        public string[] Keys { get; }
    }
}
