/*
 * Chain step that logs a message; it is built with NeverFails, so even a throwing logger never
 * stops the chain.
 */
using SOLROTIA.Console.Common.Business.Action;

namespace SOLROTIA.Console.Common.Business.Action.Steps;

public class Message : TaskChainStep<IActionConfiguration>
{
    private readonly string message;

    public Message(IActionConfiguration configuration, string message) : base(configuration, true)
    {
        this.message = message;
    }

    protected override bool Run()
    {
        this.LogInfo(this.message);
        return true;
    }
}
