/*
 * Registers the event log source through EventLogManager.ConfigureBrarovanSource and always
 * reports success; callers choose the neverFails value passed to the base, which is false by
 * default.
 */
using System;
using SOLROTIA.Common.Manager;

namespace SOLROTIA.Console.Common.Business.Action.Server.Steps;

// ReSharper disable once InconsistentNaming
internal class RegisterSOLROTIAWindowLogEventSource : TaskChainStep<IDPSInstanceConfiguration>
{
    public RegisterSOLROTIAWindowLogEventSource(IDPSInstanceConfiguration configuration, bool neverFails = false) : base(configuration, neverFails)
    {
    }

    protected override bool Run()
    {
        this.LogInfo("Register Daldevel Server Event Source...");
        EventLogManager.ConfigureBrarovanSource();
        return true;
    }
}
