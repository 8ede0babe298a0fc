/*
 * Chain step that asks the user to approve a message; quiet mode approves without asking, and a
 * missing Confirm callback counts as approval. A refusal fails the chain and starts rollback.
 */
using SOLROTIA.Console.Common.Business.Action;

namespace SOLROTIA.Console.Common.Business.Action.Steps.Confirm;

public class Confirm<T> : TaskChainStep<T> where T: IConfirmActionConfiguration
{
    private readonly string message;

    public Confirm(T configuration, string message, bool neverFails = false, TaskChainStep<T> rollbackStep = null) : base(configuration, neverFails, rollbackStep)
    {
        this.message = message;
    }

    protected override bool Run()
    {
        return this.Configuration.Quiet || (this.Configuration.Confirm?.Invoke(this.message) ?? true);
    }
}
