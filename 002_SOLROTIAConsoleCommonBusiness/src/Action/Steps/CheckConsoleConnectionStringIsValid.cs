/*
 * Chain step that stops the action when the current instance reports an invalid console connection
 * string.
 */
using System.Runtime.Versioning;
using Daldevel.Utils;
using SOLROTIA.Console.Common.Business.Exceptions;
using SOLROTIA.Console.Common.Business.Instance.Interfaces;

namespace SOLROTIA.Console.Common.Business.Action.Steps;

/// <summary>
/// Check that the Console Connection string is not broken
/// </summary>
internal class CheckConsoleConnectionStringIsValid : TaskChainStep<IDPSInstanceConfiguration>
{
    public CheckConsoleConnectionStringIsValid(IDPSInstanceConfiguration configuration) : base(configuration)
    {

    }

    protected override bool Run()
    {
        var info = this.Configuration.CurrentInstanceInformation;

        // Only an explicit false throws; a missing instance compares as null and passes. The
        // thrown exception is logged by the chain and fails this step.
        if (info?.IsConsoleConnectionStringValid == false)
        {
            throw new SolrotiaException("Current instance console connection string is invalid");
        }
        
        return true;
    }
}
