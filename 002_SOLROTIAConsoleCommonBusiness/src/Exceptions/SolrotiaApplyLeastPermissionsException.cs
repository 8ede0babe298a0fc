/*
 * Exception naming the database and user, with the detail text on a new line. ToString returns
 * only this message, leaving out the type name and stack trace.
 */
using System;

namespace SOLROTIA.Console.Common.Business.Exceptions
{
    public class SolrotiaApplyLeastPermissionsException : Exception
    {
        public SolrotiaApplyLeastPermissionsException(string username, string database, string message) : base($"Could not apply least permissions on the database '{database}' for the user '{username}': {Environment.NewLine}{message}")
        {
        }

        public override string ToString()
        {
            return Message;
        }
    }
}
