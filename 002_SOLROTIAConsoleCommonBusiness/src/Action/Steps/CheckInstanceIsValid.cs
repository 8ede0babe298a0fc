/*
 * Chain step that fails the action when the current instance is marked invalid.
 */
using System.Runtime.Versioning;
using Daldevel.Utils;
using SOLROTIA.Console.Common.Business.Exceptions;
using SOLROTIA.Console.Common.Business.Instance.Interfaces;

namespace SOLROTIA.Console.Common.Business.Action.Steps;

internal class CheckInstanceIsValid : TaskChainStep<IDPSInstanceConfiguration>
{
    public CheckInstanceIsValid(IDPSInstanceConfiguration configuration) : base(configuration)
    {

    }

    protected override bool Run()
    {
        var info = this.Configuration.CurrentInstanceInformation;

        // A missing instance yields null, not false, so it passes this check.
        if (info?.IsValid == false)
        {
            throw new SolrotiaException("Current Instance is invalid");
        }
        return true;
    }
}
