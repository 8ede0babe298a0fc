/*
 * Chain step that logs off every session through the instance's database adapter; with neverFails
 * set, a failure is only logged and the chain goes on.
 */
using System;
using System.Runtime.Versioning;

namespace SOLROTIA.Console.Common.Business.Action.Steps;

internal class LogOffAllUsers : TaskChainStep<IDPSInstanceConfiguration>
{
    public LogOffAllUsers(IDPSInstanceConfiguration configuration, bool neverFails = false) : base(configuration, neverFails)
    {

    }

    protected override bool Run()
    {
        this.LogInfo("Logging off all sessions...");
        this.Configuration.DatabaseAdapter.LogOffAllUsers();
        return true;
    }
}
