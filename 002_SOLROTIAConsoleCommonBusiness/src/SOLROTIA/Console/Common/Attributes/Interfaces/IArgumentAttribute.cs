namespace SOLROTIA.Console.Common.Attributes.Interfaces
{
    /// <summary>
    /// Names under which a property of an arguments class is read from the command line.
    /// </summary>
    public interface IArgumentAttribute
    {
        /// <summary>
        /// Option names, long name first, without dashes.
        /// </summary>
        string[] Names { get; }

        /// <summary>
        /// True when the option takes a value ("--name=value"), false for a switch.
        /// </summary>
        bool HasValue { get; }

        /// <summary>
        /// True for an alias left out of the help text.
        /// </summary>
        bool Hidden { get; }
    }
}
