/*
 * Implements "scheduler install". The constructor maps the EULA, service account and quiet options
 * onto the arguments. RunCommand keeps a fixed order: the EULA check comes first, then a
 * configuration that carries the command's confirmation prompt, then console password validation,
 * and only then the install action. Its result becomes exit code 0 or 1.
 */
using SOLROTIA.Console.Common.Business.Action.Scheduler.Install;
using SOLROTIA.Console.Common.Business.Argument;
using System;
using System.Collections.Generic;
using SOLROTIA.Console.Common.Business.Exceptions;

namespace SOLROTIA.Console.CLI.Command.Scheduler
{
    class InstallSchedulerCommand : SOLROTIACommand<InstallSchedulerArguments>
    {
        public InstallSchedulerCommand() : base("install", "Install scheduler service.")
        {
            ArgumentOptionSet<InstallSchedulerArguments> options = new ArgumentOptionSet<InstallSchedulerArguments>();

            // AcceptEula and Quiet work as flags: any non-empty value counts as true.
            options.Add(a => a.AcceptEula, a => this.Arguments.AcceptEula = !String.IsNullOrEmpty(a));
            options.Add(a => a.ServiceAccountString, a => this.Arguments.ServiceAccountString = a);
            options.Add(a => a.ServiceUserName, a => this.Arguments.ServiceUserName = a);
            options.Add(a => a.ServicePassword, a => this.Arguments.ServicePassword = a);
            options.Add(a => a.Quiet, a => this.Arguments.Quiet = !String.IsNullOrEmpty(a));

            this.SetOptions(options);
        }

        /// <summary>
        /// Throws EulaRefusedException, carrying the installation path, when AcceptEula was not
        /// given, so a refused EULA ends the command before any configuration exists.
        /// </summary>
        protected void EnsureAcceptEula()
        {
            if (!this.Arguments.AcceptEula)
            {
                throw new EulaRefusedException()
                {
                    InstallationPath = this.Arguments.SOLROTIAPath
                };
            }
        }

        protected override int RunCommand(IEnumerable<string> obj)
        {
            this.EnsureAcceptEula();

            // The command's own Confirm is assigned to the configuration, so prompts raised later
            // during the install go through this command.
            InstallSchedulerConfiguration configuration =
                new InstallSchedulerConfiguration(this.Arguments, this.Logger)
                {
                    Confirm = this.Confirm
                };
            // The password is validated before the action is created, so an invalid password stops
            // the command before the install starts.
            ValidateConsolePassword(configuration);

            InstallSchedulerAction action = new InstallSchedulerAction(configuration);

            if (!action.Execute())
            {
                return 1;
            }

            return 0;
        }
    }
}
