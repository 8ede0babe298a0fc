/*
 * Defines the basic-install command, which fills an InstallArguments from command-line options and
 * then deploys a server through InstallAction. The constructor registers one setter method per
 * option with SetOptions, and those setters are what write into Arguments. RunCommand reads the
 * filled Arguments: it checks the EULA flag, turns the arguments into install arguments with
 * BasicInstallHelper, wraps them with the logger in an InstallConfiguration and executes the
 * action. The exit code is 0 on success and 1 when the action reports failure, while a refused
 * EULA is raised as an exception rather than returned as a code.
 */
using SOLROTIA.Console.Common.Business;
using SOLROTIA.Console.Common.Business.Action.Server.Install;
using SOLROTIA.Console.Common.Business.Argument;
using SOLROTIA.Console.Common.Business.Exceptions;
using SOLROTIA.Console.Common.Business.Helper;
using System;
using System.Collections.Generic;

namespace SOLROTIA.Console.CLI.Command.Server
{
    /// <summary>
    /// <see cref="BasicInstallCommand"/> invokes the basic install
    /// </summary>
    internal class BasicInstallCommand : SOLROTIACommand<InstallArguments>
    {
        #region Constructor

        public BasicInstallCommand()
            : base("basic-install", "Deploy a new server using the basic install")
        {
            // Each entry pairs an InstallArguments property with the Actions-region method that
            // assigns it from the option's raw string value.
            var options = new ArgumentOptionSet<InstallArguments>
            {
                { a => a.AcceptEula, EnableAcceptEula, false },
                { a => a.DatabaseHost, DatabaseHostname, false },
                { a => a.DatabaseType, SetDatabaseType, false },
                { a => a.PostgreSql, EnablePostgreSql, false },
                { a => a.DatabaseFile, DatabaseFile, false },
                { a => a.DatabaseUserName, DatabaseUserName, false },
                { a => a.DatabasePassword, DatabasePassword, false },
                { a => a.CertificatePath, Certificate, false },
                { a => a.CertificatePassword, CertificatePassword, false },
                { a => a.AccessUri, AccessUri, false },
            };
            SetOptions(options);
        }
        #endregion Constructor

        #region Overrides

        protected override int RunCommand(IEnumerable<string> args)
        {
            // Runs before anything else so that no helper, configuration or action is built when
            // the EULA was not accepted.
            EnsureAcceptEula();

            var helper = new BasicInstallHelper(Arguments);

            var configuration = new InstallConfiguration(helper.GetInstallArguments(), Logger);
            var action = new InstallAction(configuration);
            Logger.LogInfo(string.Empty);
            // A false result ends the command with exit code 1 and skips the completion message.
            if (action.Execute() == false)
            {
                return 1;
            }
            // The reported name is the website name and the web application name joined with no
            // separator between them.
            Logger.LogInfo("Installation server [" + configuration.WebsiteName + configuration.Arguments.WebApplicationName + "] completed.");

            Logger.LogInfo(string.Empty);
            return 0;
        }

        #endregion Overrides

        #region Methods

        private void EnsureAcceptEula()
        {
            // Any AcceptEula value other than true stops the install here, and the exception
            // carries the SOLROTIA path for whoever handles it.
            if (Arguments.AcceptEula == false)
            {
                throw new EulaRefusedException
                {
                    InstallationPath = Arguments.SOLROTIAPath,
                };
            }
        }

        #endregion Methods

        #region Actions

        private void EnableAcceptEula(string value)
        {
            // Any non-empty value enables acceptance, whatever its text, while null or empty
            // disables it.
            Arguments.AcceptEula = !string.IsNullOrEmpty(value);
        }

        private void DatabaseHostname(string value)
        {
            Arguments.DatabaseHost = value;
        }

        private void SetDatabaseType(string value)
        {
            // The parse ignores case, so "sqlserver" yields SQLServer, and a value that does not
            // parse also falls back to SQLServer instead of failing.
            Arguments.DatabaseType = Enum.TryParse(value, true, out DatabaseEngine p) ? p : DatabaseEngine.SQLServer;
        }

        private void EnablePostgreSql(string value)
        {
            // Follows the same rule as the EULA flag: any non-empty value sets PostgreSql to true,
            // and null or empty sets it to false.
            Arguments.PostgreSql = !string.IsNullOrEmpty(value);
        }

        private void DatabaseFile(string value)
        {
            Arguments.DatabaseFile = value;
        }

        private void DatabaseUserName(string value)
        {
            Arguments.DatabaseUserName = value;
        }

        private void DatabasePassword(string value)
        {
            Arguments.DatabasePassword = value;
        }

        private void Certificate(string value)
        {
            Arguments.CertificatePath = value;
        }

        private void CertificatePassword(string value)
        {
            Arguments.CertificatePassword = value;
        }

        private void AccessUri(string value)
        {
            Arguments.AccessUri = value;
        }

        #endregion Actions
    }
}
