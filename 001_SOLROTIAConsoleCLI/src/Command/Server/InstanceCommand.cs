/*
 * Turns command-line options for managing server instances into an InstanceArguments object, then
 * runs one of three actions: list all instances, show one instance in detail, or modify an
 * instance. The option lambdas run during parsing and fill Arguments, and RunCommand later picks a
 * path from the List and Instance values. The list and detail paths assign display callbacks on
 * Arguments before their configuration is built, so these formatting methods travel with the
 * arguments. Every path turns the action's boolean result into exit code 0 on success and 1
 * otherwise.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using SOLROTIA.Cli.ApiWrapper.Extensions;
using SOLROTIA.Cli.Parser;
using SOLROTIA.Console.Common.Business;
using SOLROTIA.Console.Common.Business.Action.Server.GetDetailedinformation;
using SOLROTIA.Console.Common.Business.Action.Server.List;
using SOLROTIA.Console.Common.Business.Action.Server.Modify;
using SOLROTIA.Console.Common.Business.Argument;
using SOLROTIA.Console.Common.Business.Response;
using SOLROTIA.Console.Common.Business.Response.Interfaces;

namespace SOLROTIA.Console.CLI.Command.Server
{
    internal class InstanceCommand : SOLROTIACommand<InstanceArguments>
    {
        public InstanceCommand() : base("instance", "Manage the installed instance(s) of Daldevel Server.")
        {
            // Flag-style values count as true only when their uppercase form starts with "T", so
            // "true" or "t" give true and "yes" gives false. Nullable settings fall back to null
            // on an empty value. Numeric options use int.Parse, so "abc" throws during parsing.
            // The database type is matched case-insensitively, and an unknown name throws
            // ArgumentException. ImportArg calls also receive whether a non-empty value was
            // supplied. Choosing JSON output also switches Verbose off, which keeps extra text out
            // of machine-readable output.
            SetOptions(new OptionSet()
            {
                { "l|list", "List the Daldevel Server instances", (string a) => Arguments.List = !string.IsNullOrEmpty(a) },
                { "i|instance=", "Name of the Daldevel Server instance", (string a) => Arguments.Instance = a },
                { "j|json", "Output the result in JSON Format", (string a) => { Arguments.Json = !string.IsNullOrEmpty(a); if (Arguments.Json) {  Arguments.Verbose = false; }  } },
                { "n|name=", "Set the name of the instance", (string a) => Arguments.Name.ImportArg(!string.IsNullOrEmpty(a), a) },
                { "d|description=", "Set the instance description", (string a) => Arguments.ServerDescription.ImportArg(!string.IsNullOrEmpty(a), a) },
                { "h|database-host=", "Set the database server host", (string a) => Arguments.DatabaseHost = a },
                { "db|database-catalog=", "Set the database catalog name", (string a) => Arguments.DatabaseCatalog = a },
                { "database-file=", "Set the SQLite database file path", (string a) => Arguments.DatabaseFile = a },
                { "database-type=", "Set the database engine", (string a) => { Arguments.DatabaseType = Enum.TryParse(a, true, out DatabaseEngine db) ? db : throw new ArgumentException($"Invalid database type '{a}'.");  } },
                { "database-login-azure=", "Set the login azure flag", (string a) => Arguments.IsSqlAzure.ImportArg(!string.IsNullOrEmpty(a), a != null && a.ToUpper().StartsWith("T")) },
                { "database-integrated-security=", "Set the integrated security flag", (string a) => Arguments.DatabaseIntegratedSecurity = string.IsNullOrEmpty(a) ? (bool?)null : a.ToUpper().StartsWith("T") },
                { "database-failover-partner=", "Set the failover partner", (string a) => Arguments.DatabaseFailoverPartner = a },
                { "database-min-pool-size=", "Set the minimum pool size", (string a) => Arguments.DatabaseMinPoolSize = string.IsNullOrEmpty(a) ? (int?)null : int.Parse(a) },
                { "database-max-pool-size=", "Set the maximum pool size", (string a) => Arguments.DatabaseMaxPoolSize = string.IsNullOrEmpty(a) ? (int?)null : int.Parse(a) },
                { "database-retry-count=", "Set the connection retry count", (string a) => Arguments.DatabaseRetryCount = string.IsNullOrEmpty(a) ? (int?)null : int.Parse(a) },
                { "database-retry-interval=", "Set the connection retry interval", (string a) => Arguments.DatabaseRetryInterval = string.IsNullOrEmpty(a) ? (int?)null : int.Parse(a) },
                { "database-connection-timeout=", "Set the connection timeout time", (string a) => Arguments.DatabaseConnectionTimeout = string.IsNullOrEmpty(a) ? (int?)null : int.Parse(a) },
                { "database-trust-certificate=", "Set the trust server certificate flag", (string a) => Arguments.DatabaseTrustServerCertificate = string.IsNullOrEmpty(a) ? (bool?)null : a.ToUpper().StartsWith("T") },
                { "database-use-encrypted-connection=", "Set the use encrypted connection flag", (string a) => Arguments.DatabaseUseEncryptedConnection = string.IsNullOrEmpty(a) ? (bool?)null : a.ToUpper().StartsWith("T") },
                { "console-username=", "Set the database connection username for the console", (string a) => Arguments.ConsoleSqlUserID = a },
                { "console-password=", "Set the database connection password for the console", (string a) => Arguments.ConsoleSqlPassword = a },
                { "scheduler-username=", "Set the database connection username for the scheduler", (string a) => Arguments.SchedulerSqlUserID = a },
                { "scheduler-password=", "Set the database connection password for the scheduler", (string a) => Arguments.SchedulerSqlPassword = a },
                { "web-username=", "Set the database connection username for the web application", (string a) => Arguments.VaultSqlUserID = a },
                { "web-password=", "Set the database connection password for the web application", (string a) => Arguments.VaultSqlPassword = a },
                { "https|force-https=", "Set the force https flag", (string a) => Arguments.ForceHttps.ImportArg(!string.IsNullOrEmpty(a), a != null && a.ToUpper().StartsWith("T")) },
                { "cert|ssl-certificate=", "Set the ssl certificate", (string a) => Arguments.CertificateName = a },
                { "encrypt-configuration=", "Set the encrypt configuration flag", (string a) => Arguments.EncryptConfiguration.ImportArg(!string.IsNullOrEmpty(a), a != null && a.ToUpper().StartsWith("T")) },
                { "access-uri=", "Set the access uri", (string a) => Arguments.AccessUri.ImportArg(!string.IsNullOrEmpty(a), a) },
                { "additional-access-uris=", "Set the additional access uris. Example: [\"accessUri1\",\"accessUri2\"]", (string a) => Arguments.AdditionalAccessUris.ImportArg(!string.IsNullOrEmpty(a), JsonConvert.DeserializeObject<string[]>(a??string.Empty)) },
                { "custom-auth|enable-custom-authentication=", "Enable authentication with Daldevel Server custom user", (string a) => Arguments.AuthenticationWithMembership.ImportArg(!string.IsNullOrEmpty(a), a != null && a.ToUpper().StartsWith("T")) },
                { "custom-sql-properties=", "Set custom sql properties. Example: [\"parameter1=value1\",\"parameter2=value2\"]", (string a) =>  { Arguments.CustomSqlProperties.ImportArg(!string.IsNullOrEmpty(a), JsonConvert.DeserializeObject<string[]>(a??string.Empty)); } },
            });
        }

        /// <summary>
        /// The routing depends on List and on Instance being non-blank. For example, "-l" lists
        /// every instance, "-l -i Main" shows details for Main, and leaving out "-l" always goes to
        /// the modify path, even when no setter option was given.
        /// </summary>
        protected override int RunCommand(IEnumerable<string> args)
        {
            if (Arguments.List)
            {
                if (string.IsNullOrWhiteSpace(Arguments.Instance))
                {
                    return ListInstances();
                }
                else
                {
                    return ShowDetailedInformation();
                }
            }
            else
            {
                return ModifyInstance();
            }
        }

        /// <summary>
        /// In JSON mode this prints the instance through the ToJSON extension with true passed in;
        /// otherwise it prints the object's own string form.
        /// </summary>
        private void DisplayInstanceDetailedInformation(IInstanceDetailed solrotia)
        {
            if (Arguments.Json)
            {
                CliOutput.WriteLine(solrotia.ToJSON(true));
            }
            else
            {
                CliOutput.WriteLine($"{solrotia}");
            }
        }

        /// <summary>
        /// Prints a numbered header and then the summary's string form. IIS summaries use the site
        /// name followed directly by the application full name, with no separator; every other
        /// summary uses its Name.
        /// </summary>
        private void DisplayInstanceInformation(int i, IInstanceSummary solrotia)
        {
            if (solrotia is IISInstanceSummary iis)
            {
                CliOutput.WriteLine($"{i}) {iis.WebSiteName}{iis.WebApplicationFullName}");
            }
            else
            {
                CliOutput.WriteLine($"{i}) {solrotia.Name}");
            }
            CliOutput.WriteLine($"{solrotia}");
        }

        /// <summary>
        /// In JSON mode the whole sequence is written once, with no count line.
        /// </summary>
        private void DisplayList(IEnumerable<IInstanceSummary> instances)
        {
            if (Arguments.Json)
            {
                CliOutput.WriteLine(instances.ToJSON(true));
            }
            else
            {
                // The pre-increment starts numbering at 1, so after the loop i equals the number
                // of instances shown. An empty sequence prints only "0 instance(s) found."
                int i = 0;

                foreach (IInstanceSummary instance in instances)
                {
                    DisplayInstanceInformation(++i, instance);
                }
                CliOutput.WriteLine($"{i} instance(s) found.");
            }
        }

        private int ListInstances()
        {
            // The callback is stored on Arguments before ListConfiguration is built from them, so
            // the configuration gets the list formatter together with the parsed options.
            Arguments.DisplayInstanceList = DisplayList;

            ListAction action = new ListAction(new ListConfiguration(Arguments, Logger));

            // Maps the action's success flag to exit code 0, and failure to 1.
            return action.Execute() ? 0 : 1;

        }

        private int ModifyInstance()
        {

            // The modify configuration is built straight from the parsed arguments, and no display
            // callback is assigned on this path.
            ModifyConfiguration configuration = new ModifyConfiguration(Arguments, Logger);

            // The console password check runs on the configuration before the action is created;
            // the list path does not make this call.
            ValidateConsolePassword(configuration);

            return new ModifyAction(configuration).Execute() ? 0 : 1;
        }

        private int ShowDetailedInformation()
        {
            // Assigned before the configuration is built, in the same way as the list path, so the
            // detail formatter goes along with the arguments.
            Arguments.DisplayInstanceDetail = DisplayInstanceDetailedInformation;

            GetDetailedinformationConfiguration configuration = new GetDetailedinformationConfiguration(Arguments, Logger);

            ValidateConsolePassword(configuration);

            // Returns 0 if the detail action succeeds and 1 otherwise.
            return new GetDetailedinformationAction(configuration).Execute() ? 0 : 1;
        }
    }
}
