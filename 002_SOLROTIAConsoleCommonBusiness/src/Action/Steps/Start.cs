using Daldevel;

namespace SOLROTIA.Console.Common.Business.Action.Steps
{
    /// <summary>
    /// First step of a chain; it only logs the given message and always succeeds.
    /// </summary>
    public class Start<T> : TaskChainStep<T> where T : IActionConfiguration
    {
        private readonly string message;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="configuration">The specific configuration object of the Action that will be run</param>
        /// <param name="message">The message to log when starting the action</param>
        public Start(T configuration, string message) : base(configuration, true, null)
        {
            this.message = message;
        }

        protected override bool Run()
        {
            LogInfo(message);
            return true;
        }
    }
}
