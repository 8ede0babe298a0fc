/*
 * Exception types whose Message text is assembled each time it is read from settable context
 * properties. SolrotiaException puts the instance name and installation path before the
 * constructor message and a resolution tip after it. InvalidCommandArgumentException puts an
 * argument-name line before that text. ZipMissingFileException keeps the plain Exception message.
 */
using System;
using System.Text;

namespace SOLROTIA.Console.Common.Business.Exceptions
{
    public class SolrotiaException : Exception
    {
        public SolrotiaException(string msg)
            : base(msg)
        {
        }

        public SolrotiaException(string msg, Exception ex)
            : base(msg, ex)
        {
        }

        public string InstallationPath { get; set; }

        public string InstanceName { get; set; }

        /// <summary>
        /// The text is rebuilt on every read, so properties set after construction still appear in
        /// it.
        /// </summary>
        public override string Message => GetMessage();

        public string ResolutionTip { get; set; }

        private string GetMessage()
        {
            var stringBuilder = new StringBuilder();

            if (!string.IsNullOrEmpty(InstanceName))
                stringBuilder.Append($"On Daldevel Server instance named '{InstanceName}'.\n");

            if (!string.IsNullOrEmpty(InstallationPath))
                stringBuilder.Append($" On Daldevel Server installation path '{InstallationPath}'.\n");

            // No line break is added after the constructor message, so a resolution tip follows it
            // on the same line.
            stringBuilder.Append(base.Message);

            if (!string.IsNullOrEmpty(ResolutionTip))
                stringBuilder.Append($"Resolution tip: {ResolutionTip}.\n");

            return stringBuilder.ToString();
        }
    }

    public class InvalidCommandArgumentException : SolrotiaException
    {
        public InvalidCommandArgumentException()
            : this("Invalid arguments.")
        {
        }

        public InvalidCommandArgumentException(string msg)
            : base(msg)
        {
        }

        public InvalidCommandArgumentException(string msg, Exception innerException)
            : base(msg, innerException)
        {
        }

        /// <summary>
        /// A call with two strings binds here, not to the (string, Exception) overload, so the
        /// first string becomes ArgumentName and not the message.
        /// </summary>
        public InvalidCommandArgumentException(string argumentName, string message)
            : base(message)
        {
            ArgumentName = argumentName;
        }

        public string ArgumentName { get; set; }
        /// <summary>
        /// With ArgumentName "port", the text starts "Argument name: port.\n", then any instance
        /// and path lines, then the message.
        /// </summary>
        public override string Message => (string.IsNullOrEmpty(ArgumentName) ? string.Empty : "Argument name: " + ArgumentName + ".\n") + base.Message;
    }

    /// <summary>
    /// Derives from Exception, so a catch on SolrotiaException does not catch it.
    /// </summary>
    public class ZipMissingFileException : Exception
    {
        public ZipMissingFileException()
        {
        }

        public ZipMissingFileException(string message) : base(message)
        {
        }

        public ZipMissingFileException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }
}
