/*
 * Chain step that recycles the IIS application pool of the current instance. It is built with
 * NeverFails, so an error during the recycle is logged and the chain still continues to the next
 * step.
 */
using System.Runtime.Versioning;
using Daldevel.Utils;
using SOLROTIA.Console.Common.Business.Helper.IIS;
using SOLROTIA.Console.Common.Business.Instance;

namespace SOLROTIA.Console.Common.Business.Action.Steps;

internal class RecycleAppPool : TaskChainStep<IDPSInstanceConfiguration>
{
    public RecycleAppPool(IDPSInstanceConfiguration configuration) : base(configuration, neverFails: true)
    {
    }

    protected override bool Run()
    {
        this.LogInfo($"Recycling application pool {(this.Configuration.CurrentInstanceInformation as IISInstance).ApplicationPoolName}");

        var iisHelper = new IISHelper();
        iisHelper.RecycleApplicationPool((this.Configuration.CurrentInstanceInformation as IISInstance).ApplicationPoolName);
        return true;
    }
}
