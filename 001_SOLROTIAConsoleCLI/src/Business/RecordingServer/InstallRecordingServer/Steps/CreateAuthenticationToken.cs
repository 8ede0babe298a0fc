/*
 * Generates a random GUID string as the authentication token and stores it in the shared
 * configuration. The collector configuration step encrypts it, and the settings steps send or
 * print it. Each run replaces any earlier value.
 */
using System;
using System.Security;
using SOLROTIA.Console.CLI.Command.RecordingServer;
using SOLROTIA.Console.CLI.Business.Helper;
using Daldevel.Utils;

namespace SOLROTIA.Console.CLI.Business.RecordingServer.InstallRecordingServer.Steps
{
    /// <summary>
    /// Step for creating the authentication token
    /// </summary>
    internal class CreateAuthenticationToken : InstallRecordingServerStep
    {
        public CreateAuthenticationToken(InstallRecordingServerConfiguration config)
            : base(config)
        { }

        /// <summary>
        /// Create the authentication token
        /// </summary>
        /// <returns>Is successfull</returns>
        protected override bool Run()
        {
            LogInfo("Creating authentication token...");
            Configuration.AuthenticationToken = Guid.NewGuid().ToString();
            LogDone();
            return true;
        }
    }
}
