/*
 * Passes the uninstall arguments and logger to the base server configuration. It adds the
 * confirmation callback and quiet flag that the confirm and service-removal steps read through
 * their interfaces.
 */
using SOLROTIA.Console.Common.Business.Argument;
using SOLROTIA.Console.Common.Business.Helper.Log;
using System;

namespace SOLROTIA.Console.Common.Business.Action.Server.Uninstall
{
    public class UninstallConfiguration : SOLROTIAServerConfiguration<UninstallServerArguments>, SOLROTIA.Console.Common.Business.Action.Scheduler.Uninstall.Steps.IUninstallServiceConfiguration, SOLROTIA.Console.Common.Business.Action.Steps.Confirm.IConfirmActionConfiguration
    {
        public UninstallConfiguration(UninstallServerArguments arguments, ILogger logger) : base(arguments, logger)
        {
        }

        /// <summary>
        /// Takes the prompt text and returns whether the user agreed. Quiet below simply mirrors
        /// the quiet argument.
        /// </summary>
        public Func<string, bool> Confirm { get; set; }

        public bool Quiet => Arguments.Quiet;
    }
}
