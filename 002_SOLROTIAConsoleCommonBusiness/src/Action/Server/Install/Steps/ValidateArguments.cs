/*
 * Checks the install arguments by passing the configuration to InstallValidation and returning its
 * verdict as the step result.
 */
using SOLROTIA.Console.Common.Business.Exceptions;

namespace SOLROTIA.Console.Common.Business.Action.Server.Install.Steps;

internal class ValidateArguments : InstallStep
{
    public ValidateArguments(InstallConfiguration configuration) : base(configuration)
    {
    }

    protected override bool Run()
    {
        LogInfo("Validating Arguments...");

        InstallValidation validation = new InstallValidation(Configuration);
        return validation.ValidateArguments();
    }
}
