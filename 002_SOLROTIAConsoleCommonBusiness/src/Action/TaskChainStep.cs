/*
 * Gives steps a configuration typed as T; the cast holds because the constructor accepts only a T.
 */
namespace SOLROTIA.Console.Common.Business.Action;

public abstract class TaskChainStep<T> : BaseTaskChainStep where T : IActionConfiguration
{
    protected TaskChainStep(T configuration, bool neverFails = false, TaskChainStep<T> rollbackStep = null)
        : base(configuration, neverFails, rollbackStep)
    {
    }

    public new T Configuration => (T)base.Configuration;
}
