/*
 * Runs the install argument validators in a fixed order and stops at the first one that fails;
 * each validator logs its own error. The confirm callback reaches only the database check, which
 * may ask the user before an existing database is reused.
 */
using System;
using System.Collections.Generic;
using SOLROTIA.Console.CLI.Business.Install.Steps;
using SOLROTIA.Console.CLI.Business.Install.Validation;
using SOLROTIA.Console.Common.Business.Argument;
using SOLROTIA.Console.Common.Business.Helper.Log;

namespace SOLROTIA.Console.CLI.Business.Install
{
    class InstallValidation
    {
        public InstallValidation(ILogger logger, InstallArguments installArguments, Func<string, bool> confirm)
        {
            this.Logger = logger;
            this.Arguments = installArguments;
            this.Confirm = confirm;
        }

        protected InstallArguments Arguments { get; }
        protected Func<string, bool> Confirm { get; }

        private ILogger Logger { get; }

        public bool ValidateArguments()
        {
            // All the validators are built here before any of them runs, and the list holds their
            // bound Validate methods.
            List<Func<bool>> validationList = new List<Func<bool>> {
            new RequiredArguments(Logger, Arguments).Validate,
            new SOLROTIASerialKey(Logger, Arguments).Validate,
            new CheckWritePermission(Logger, Arguments).Validate,
            new InstallationFolders(Logger, Arguments).Validate,
            new WebApplicationName(Logger, Arguments).Validate,
            new DatabaseConnections(Logger, Arguments, Confirm).Validate,
            new SchedulerServiceInformation(Logger, Arguments).Validate
            };

            foreach (Func<bool> validationFunc in validationList)
            {
                // After a failure the later checks are skipped, so DatabaseConnections never
                // contacts the server when required arguments are missing.
                if (!validationFunc())
                {
                    return false;
                }
            }
            return true;
        }
    }
}
