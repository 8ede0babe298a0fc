/*
 * Builds a chain of task steps from its configuration and runs it from the first step. Every
 * Execute asks the subclass for fresh steps and relinks them. An action with no steps counts as
 * success.
 */
using Daldevel.Utils;

namespace SOLROTIA.Console.CLI.Business
{
    internal abstract class BaseAction<T> where T : IActionConfiguration
    {
        private readonly T configuration;

        protected abstract TaskChainStep[] CreateSteps(T configuration);

        internal BaseAction(T configuration)
        {
            this.configuration = configuration;
        }

        public bool Execute()
        {
            return GetFirstStep()?.Execute() ?? true;
        }

        protected TaskChainStep GetFirstStep()
        {
            TaskChainStep[] steps = CreateSteps(configuration);
            if (ArrayUtils.IsNullOrEmpty(steps))
            {
                return null;
            }

            TaskChainStep first = steps[0];
            // Each step is linked to the next. For steps A, B and C, A.NextStep becomes B and
            // B.NextStep becomes C, and A is returned.
            for (var i = 1;i < steps.Length; i++)
            {
                first.NextStep = steps[i];
                first = first.NextStep;
            }

            return steps[0];
        }
    }
}
