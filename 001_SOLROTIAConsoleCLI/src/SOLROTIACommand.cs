/*
 * Base for the CLI commands. It creates a fresh arguments object of type T, registers the options
 * shared by every command, and in Invoke parses the input, sets up logging, checks elevation and
 * calls the subclass's RunCommand. Subclasses pass their own options to SetOptions, which appends
 * them after the common ones. Run is set to a throwing delegate, so the work happens in Invoke.
 * Both an exception from RunCommand and missing elevation give -1.
 */
using System;
using System.Collections.Generic;
using SOLROTIA.Cli.Parser;
using SOLROTIA.Console.CLI.Logger;
using SOLROTIA.Console.Common.Attributes.Readers;
using SOLROTIA.Console.Common.Business;
using SOLROTIA.Console.Common.Business.Action;
using SOLROTIA.Console.Common.Business.Action.Server.ValidateConsolePassword;
using SOLROTIA.Console.Common.Business.Argument;
using SOLROTIA.Console.Common.Business.Exceptions;
using SOLROTIA.Console.Common.Business.Helper;
using SOLROTIA.Console.Common.Business.Helper.Log;
using SOLROTIA.Console.Common.Business.Instance.Enums;
using SOLROTIA.Console.Common.Business.Instance.Interfaces;
using SOLROTIA.Console.Common.Business.Manager;
using Daldevel.RemoteDesktopManager.Properties;
using SOLROTIA.Console.Common.Extensions;
using Daldevel.Utils;

namespace SOLROTIA.Console.CLI
{
    internal abstract class SOLROTIACommand<T> : Command.BaseSOLROTIACommand where T : SOLROTIACommandArguments
    {
        private LogHelper logger;

        protected SOLROTIACommand(string prototype, string description) : base(prototype, description)
        {
            // T needs a public parameterless constructor, because Activator.CreateInstance builds
            // it from the type alone.
            Arguments = (T)Activator.CreateInstance(typeof(T));
            // Installs the common options at once; a subclass constructor that calls SetOptions
            // again rebuilds them and adds its own.
            SetOptions(null);
            Run = _ => throw new SolrotiaException("Run should not be used");
        }

        protected T Arguments { get; }
        /// <summary>
        /// This is null until Invoke builds the logger, so it can't be used from constructors.
        /// </summary>
        protected ILogger Logger => logger;

        /// <summary>
        /// The instance that the path option names, looked up as the actions' configurations do.
        /// </summary>
        protected IInstanceInformation CurrentInstanceInformation => new SOLROTIAServerConfiguration<T>(Arguments, Logger).CurrentInstanceInformation;

        public override int Invoke(IEnumerable<string> arguments)
        {
            AddSecretOptions();

            // Parsing runs the option setters and fills Arguments; RunCommand receives the parse
            // result, or the raw tokens when Options is null.
            var parameters = Options?.Parse(arguments) ?? arguments;

            // The logger is built after parsing, so its name can include the parsed path and
            // DebugMode and Verbose reflect the options.
            logger = LogManager
                .GetLogHelper($"CLI - {GetCommandName()} - {Arguments.SOLROTIAPath}");

            logger.DebugMode = Arguments.DebugMode;
            logger.Add(new ConsoleLogger(Arguments.Verbose));

            // Elevation is checked only once the logger exists, because the failure is reported
            // through it.
            if (!EnsureElevatedPrivilege())
            {
                return -1;
            }

            try
            {
                return RunCommand(parameters);
            }
            catch (Exception e)
            {
                Logger.LogError(e);
            }

            return -1;
        }

        protected abstract int RunCommand(IEnumerable<string> args);

        protected void AddLogger(ILogger logger)
        {
            this.logger.Add(logger);
        }

        protected virtual bool CheckSignature(string path)
        {
            if (Arguments.SkipSignatureValidation)
                return true;

            // An empty path passes. Otherwise a failed certificate check asks the user, and only
            // an answer starting with lowercase 'y', such as "yes", continues; "Y" stops.
            if (!string.IsNullOrWhiteSpace(path) && !new InstallationHelper().CheckZipCertificate(path))
            {
                CommandSet.Out.WriteLine(MsgResources.DigitalSignatureValidationOnFile, path);
                CommandSet.Out.WriteLine(MsgResources.TheDigitalSignatureCouldNotBeVerifiedDoYouWantToContinue);
                return (System.Console.ReadLine() ?? string.Empty).StartsWith('y');
            }

            return true;
        }

        protected bool Confirm(string question)
        {
            System.Console.WriteLine($"{question}(Y/N)");
            // Here the answer must be exactly y or Y, so "yes" or end of input counts as no.
            return string.Compare(System.Console.ReadLine(), "y", StringComparison.OrdinalIgnoreCase) == 0;
        }

        protected void SetOptions(OptionSet additionalOptions)
        {
            Options = new ArgumentOptionSet<T>
            {
                { x => x.SOLROTIAPath, a => Arguments.SOLROTIAPath = a },
                { x => x.ConsolePassword, a => Arguments.ConsolePassword = a },
                {
                    x => x.SkipSignatureValidation, 
                    a => Arguments.SkipSignatureValidation = !string.IsNullOrEmpty(a)
                },
                {
                    x => x.Verbose, 
                    a => Arguments.Verbose = !string.IsNullOrEmpty(a)
                },
                {
                    x => x.InstanceType,
                    a => Arguments.InstanceType = (InstanceType)Enum.Parse(typeof(InstanceType), a, true)
                }
            };

            // Extra options go after the common five, so every command keeps the shared ones.
            if (additionalOptions != null)
            {
                foreach (var option in additionalOptions)
                {
                    Options.Add(option);
                }
            }
        }

        protected void ValidateConsolePassword<U>(IDPSServerConfiguration<U> configuration) where U : SOLROTIACommandArguments
        {
            new ValidateConsolePasswordAction<U>(configuration).Execute();
        }

        private void AddSecretOptions()
        {
            var options = Options;
            if (options == null)
            {
                options = new OptionSet();
                Options = options;
            }

            options.Add("debug", "Activate debug mode", a => Arguments.DebugMode = !string.IsNullOrEmpty(a), true);
        }

        private bool EnsureElevatedPrivilege()
        {
            if (!SystemUtils.IsElevatedPrivilege)
            {
                Logger.LogError("You need to run this command with elevated privilege.");
                return false;
            }

            return true;
        }

        private string GetCommandName()
        {
            // Joins the parent set's suite with this command's name; for VersionCommand that is
            // "SOLROTIA.Console.CLI version".
            var commandName = CommandSet.Suite + " " + Name;

            return commandName;

        }
    }
}
