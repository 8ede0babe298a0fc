/*
 * Runs the log viewer as three steps in order: announce loading, check the console connection
 * string, then query and display the logs. A failure reports the FailedActionMessage.
 */
using SOLROTIA.Console.Common.Business.Action.Server.ViewLogs.Steps;
using SOLROTIA.Console.Common.Business.Action.Steps;

namespace SOLROTIA.Console.Common.Business.Action.Server.ViewLogs;

public class ViewLogsAction : BaseAction<ViewLogsConfiguration>
{
    public ViewLogsAction(ViewLogsConfiguration configuration) : base(configuration)
    {
    }

    public override string FailedActionMessage => "Failed to Show Logs";

    protected override BaseTaskChainStep[] CreateSteps(ViewLogsConfiguration configuration)
    {
        return new BaseTaskChainStep[]
        {
            new Message(configuration, "Loading logs..."),
            new CheckConsoleConnectionStringIsValid(configuration),
            new ViewLogsStep(configuration)
        };
    }
}
