using SOLROTIA.Console.Common.Business.Action;
using SOLROTIA.Console.Common.Business.Argument;
using SOLROTIA.Console.Common.Business.Helper.Log;
using Xunit;

namespace SOLROTIAConsole.Tests.Part002;

// An action built on 002's BaseAction and TaskChainStep: steps run in order, a failure stops the chain and the rollbacks run backwards.
public class TaskChainTests
{
    private readonly Configuration configuration = new();

    private Step Make(string name, Func<bool> run = null, bool neverFails = false, bool withRollback = true) =>
        new(configuration, name, run ?? (() => true), neverFails, withRollback ? new Step(configuration, "undo " + name, () => true, false, null) : null);

    [Fact]
    public void FailingStep_RollsBackTheDoneSteps_InReverseOrder_AndStopsTheChain()
    {
        var action = new Action(configuration, Make("stop pool"), Make("copy files"), Make("update database", () => false), Make("start pool"));

        Assert.False(action.Execute());

        Assert.Equal(new[] { "stop pool", "copy files", "update database", "undo update database", "undo copy files", "undo stop pool" }, configuration.Ran);
        Assert.Equal(new[] { "Install failed" }, configuration.Log);
    }

    [Fact]
    public void ThrowingStep_CountsAsAFailure_UnlessItNeverFails()
    {
        Func<bool> fault = () => throw new IOException("disk full");

        Assert.True(new Action(configuration, Make("clean temp", fault, neverFails: true), Make("done")).Execute());
        Assert.Equal(new[] { "clean temp", "done" }, configuration.Ran);

        configuration.Ran.Clear();
        configuration.Log.Clear();
        Assert.False(new Action(configuration, Make("copy files"), Make("extract", fault, withRollback: false), Make("done")).Execute());
        Assert.Equal(new[] { "copy files", "extract", "undo copy files" }, configuration.Ran);
        Assert.Equal(new[] { "disk full", "Install failed" }, configuration.Log);
    }

    private sealed class Configuration : IActionConfiguration, ILogger
    {
        public List<string> Ran { get; } = new();
        public List<string> Log { get; } = new();
        public SOLROTIACommandArguments Arguments { get; } = new();
        public ILogger Logger => this;
        public bool DebugMode { get; set; }
        public void LogError(Exception ex) => Log.Add(ex.Message);
        public void LogError(string message) => Log.Add(message);
        public void LogInfo(string message) => Log.Add(message);
        public void LogWarning(string message) => Log.Add(message);
    }

    private sealed class Step : TaskChainStep<Configuration>
    {
        private readonly string name;
        private readonly Func<bool> run;

        public Step(Configuration configuration, string name, Func<bool> run, bool neverFails, Step rollback)
            : base(configuration, neverFails, rollback)
        {
            this.name = name;
            this.run = run;
        }

        protected override bool Run()
        {
            Configuration.Ran.Add(name);
            return run();
        }
    }

    private sealed class Action : BaseAction<Configuration>
    {
        private readonly BaseTaskChainStep[] steps;

        public Action(Configuration configuration, params BaseTaskChainStep[] steps) : base(configuration) => this.steps = steps;

        public override string FailedActionMessage => "Install failed";

        protected override BaseTaskChainStep[] CreateSteps(Configuration configuration) => steps;
    }
}
