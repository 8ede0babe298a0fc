/*
 * Hands the detailed view of the resolved instance to the display callback supplied through the
 * arguments.
 */
using SOLROTIA.Console.Common.Business.Action.Steps;

namespace SOLROTIA.Console.Common.Business.Action.Server.GetDetailedinformation;

public class GetDetailedinformationAction : IConsoleAction
{
    private readonly GetDetailedinformationConfiguration configuration;

    public GetDetailedinformationAction(GetDetailedinformationConfiguration configuration)
    {
        this.configuration = configuration;
    }

    public bool Execute()
    {
        // A missing callback is an error, and it is raised before the instance lookup runs.
        if (configuration.DisplayInstanceDetail == null)
        {
            throw new NullReferenceException($"{nameof(configuration)} needs to contain a {nameof(configuration.DisplayInstanceDetail)} method.");
        }

        // Reading Instance runs the lookup on first use, which throws when no manager knows the
        // instance name.
        configuration.DisplayInstanceDetail(configuration.Instance.ToInstanceDetailed());

        return true;
    }
}
