/*
 * Chain step that gates an import on the current instance being found and valid.
 */
using System.Runtime.Versioning;
using Daldevel.Utils;
using SOLROTIA.Console.Common.Business.Exceptions;
using SOLROTIA.Console.Common.Business.Instance;
using SOLROTIA.Console.Common.Business.Instance.Interfaces;

namespace SOLROTIA.Console.Common.Business.Action.Steps;

internal class CheckInstanceCanImport : TaskChainStep<IDPSInstanceConfiguration>
{
    public CheckInstanceCanImport(IDPSInstanceConfiguration configuration) : base(configuration)
    {

    }

    protected override bool Run()
    {
        var info = this.Configuration.CurrentInstanceInformation;

        if (info == null)
        {
            throw new SolrotiaException("Instance Not found");
        }

        if (info is IISInstance iIsInstance)
        {
            // An IIS instance without encryption settings passes without reaching the IsValid
            // check.
            if (iIsInstance.EncryptionConfig == null)
            {
                return true;
            }
        }
        // A missing instance already threw above; a thrown SolrotiaException is logged by the
        // chain and fails the step.
        if (info?.IsValid == false)
        {
            throw new SolrotiaException("Current Instance is invalid");
        }
        return true;
    }
}
