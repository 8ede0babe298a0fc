/*
 * Shared base for install validators. It holds the configuration, exposes its arguments and
 * logger, and sends errors to that logger; each subclass fails by returning false from Validate.
 */
using System;
using SOLROTIA.Console.Common.Business.Argument;
using SOLROTIA.Console.Common.Business.Helper.Log;

namespace SOLROTIA.Console.Common.Business.Action.Server.Install.Validation
{
    internal abstract class BaseValidation
    {
        public abstract bool Validate();

        protected BaseValidation(InstallConfiguration configuration)
        {
            this.Configuration = configuration;
        }

        protected InstallArguments Arguments => this.Configuration.Arguments;

        protected InstallConfiguration Configuration { get; }

        protected ILogger Logger => this.Configuration.Logger;

        protected void LogError(string message)
        {
            this.Logger.LogError(message);
        }

        protected void LogError(Exception ex)
        {
            this.Logger.LogError(ex);
        }
    }
}
