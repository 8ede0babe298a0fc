/*
 * Checks the console password given in the arguments before a console command proceeds. An
 * instance known to be invalid stops it at once, while missing instance information lets it
 * continue. Execute returns true when the password is correct or validation is disabled. An empty
 * or incorrect password throws a SolrotiaException carrying the instance name, and any other
 * result throws NotImplementedException, so Execute never returns false.
 */
using System;
using SOLROTIA.Console.Common.Business.Exceptions;
using SOLROTIA.Console.Common.Business.Argument;
using SOLROTIA.Console.Common.Business.Validation;

namespace SOLROTIA.Console.Common.Business.Action.Server.ValidateConsolePassword;

public class ValidateConsolePasswordAction<T> : IConsoleAction where T : SOLROTIACommandArguments
{
    private readonly IDPSServerConfiguration<T> configuration;

    public ValidateConsolePasswordAction(IDPSServerConfiguration<T> configuration)
    {
        this.configuration = configuration ?? throw new ArgumentNullException(nameof(configuration));
    }

    public bool Execute()
    {
        // Compared with false so that a null CurrentInstanceInformation passes this check.
        if (configuration.CurrentInstanceInformation?.IsValid == false)
        {
            throw new SolrotiaException("Current Instance is invalid");
        }

        configuration.Logger.LogInfo("Ensuring access to console...");

        ConsolePasswordValidation consolePasswordValidation;
        ConsolePasswordValidationResult result;

        consolePasswordValidation = new ConsolePasswordValidation(configuration.DatabaseAdapter, configuration.EncryptionConfig);
        result = consolePasswordValidation.Validate(configuration.Arguments.ConsolePassword);

        switch (result)
        {
            case ConsolePasswordValidationResult.PasswordValid:
                configuration.Logger.LogInfo("Console Password is correct");
                break;

            case ConsolePasswordValidationResult.Disabled:
                configuration.Logger.LogInfo("Console Password validation is disabled");
                break;

            case ConsolePasswordValidationResult.PasswordInvalid:
                throw new SolrotiaException("Console password is empty or incorrect.")
                {
                    InstanceName = configuration.CurrentInstanceName
                };

            default:
                throw new NotImplementedException($"Unimplemented result: {result}");
        }

        return true;
    }
}
