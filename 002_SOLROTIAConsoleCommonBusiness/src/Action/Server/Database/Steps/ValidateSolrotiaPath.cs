/*
 * Chain step that passes only when current instance information exists and reports itself valid.
 * Null instance information fails the step.
 */
using SOLROTIA.Console.Common.Business.Instance.Interfaces;

namespace SOLROTIA.Console.Common.Business.Action.Server.Database.Steps
{
    internal class ValidateSolrotiaPath : TaskChainStep<DatabaseConfiguration>
    {
        public ValidateSolrotiaPath(DatabaseConfiguration configuration) : base(configuration)
        {
        }

        protected override bool Run()
        {
            return Configuration.CurrentInstanceInformation?.IsValid ?? false;
        }
    }
}
