/*
 * Validates the arguments for regenerating keys, failing when the password is null, empty or only
 * whitespace.
 */
using System;
using SOLROTIA.Console.Common.Business.Action.TaskChain;

namespace SOLROTIA.Console.Common.Business.Action.Server.Keys.Regenerate.Steps
{
    internal class ValidateArguments : TaskChainStep<RegenerateKeysConfiguration>
    {
        // =========================================
        // Construction
        // =========================================
        public ValidateArguments(RegenerateKeysConfiguration configuration) : base(configuration, false, null) { }

        /// <summary>
        /// Returns false after logging an error; a password such as " " fails, while "a b" passes
        /// because it has non-whitespace characters.
        /// </summary>
        protected override bool Run()
        {
            // The password cannot be empty
            if (String.IsNullOrWhiteSpace(Configuration.Arguments.Password))
            {
                LogError("The password cannot be empty");
                return false;
            }

            return true;
        }
    }
}
