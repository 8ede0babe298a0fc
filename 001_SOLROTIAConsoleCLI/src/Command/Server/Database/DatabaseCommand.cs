/*
 * Acts as the shared base for database commands. Its constructor registers one option per database
 * argument, each with a setter that writes the parsed value into Arguments when the parser later
 * meets that option. Subclasses supply RunCommand and can override ShowAcceptEulaArgument to
 * change how the EULA entry is registered.
 */
using SOLROTIA.Console.Common.Business;
using SOLROTIA.Console.Common.Business.Argument;
using System;

namespace SOLROTIA.Console.CLI.Command.Server.Database
{
    internal abstract class DatabaseCommand : SOLROTIACommand<DatabaseArguments>
    {
        protected DatabaseCommand(string prototype, string description) 
            : base(prototype, description)
        {
            // Flag options become true for any non-empty value and false for null or empty, and
            // string options are stored as given. The pool, retry and timeout options go through
            // int.Parse, so "30" sets 30, "abc" throws FormatException, and a value beyond Int32
            // throws OverflowException.
            ArgumentOptionSet<DatabaseArguments> commands = new ArgumentOptionSet<DatabaseArguments>
                {
                    { a => a.AcceptEula, a => Arguments.AcceptEula = !string.IsNullOrEmpty(a), !ShowAcceptEulaArgument },
                    { a => a.Host, a => Arguments.Host = a, false },
                    { a => a.Database, a => Arguments.Database = a, false },
                    { a => a.DatabaseFile, a => Arguments.DatabaseFile = a, false },
                    { 
                        a => a.DatabaseType, a =>
                        {
                            // Parsing ignores case, and an unknown name throws ArgumentException
                            // naming the bad value; Enum.TryParse also accepts a numeric string.
                            if (!Enum.TryParse(a, true, out DatabaseEngine databaseType))
                            {
                                throw new ArgumentException($"Invalid database type '{a}'.");
                            }

                            Arguments.DatabaseType = databaseType;
                        }, false 
                    },
                    { a => a.PostgreSql, a => Arguments.PostgreSql = !string.IsNullOrEmpty(a), false },
                    { a => a.IntegratedSecurity, a => Arguments.IntegratedSecurity = !string.IsNullOrEmpty(a), false },
                    { a => a.UserId, a => Arguments.UserId = a, false },
                    { a => a.Password, a => Arguments.Password = a, false },
                    { a => a.EncryptedConnection, a => Arguments.EncryptedConnection = !string.IsNullOrEmpty(a), false },
                    { a => a.FailoverPartner, a => Arguments.FailoverPartner = a, false },
                    { a => a.MaxPoolSize, a => Arguments.MaxPoolSize = int.Parse(a), false },
                    { a => a.MinPoolSize, a => Arguments.MinPoolSize = int.Parse(a), false },
                    { a => a.RetryCount, a => Arguments.RetryCount = int.Parse(a), false },
                    { a => a.RetryInterval, a => Arguments.RetryInterval = int.Parse(a), false },
                    { a => a.Timeout, a => Arguments.Timeout = int.Parse(a), false },
                    { a => a.TrustServerCertificate, a => Arguments.TrustServerCertificate = !string.IsNullOrEmpty(a), false },
                };

            SetOptions(commands);
        }

        /// <summary>
        /// The base constructor reads this property while building the EULA entry. Because it is
        /// virtual, a subclass override is used there even though the subclass constructor has not
        /// run yet.
        /// </summary>
        protected virtual bool ShowAcceptEulaArgument => false;
    }
}
