using System;
using System.Security;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.Utils;

namespace SOLROTIA.Console.Common.Business.Action.RecordingServer.InstallRecordingServer.Steps.WizardQuestions
{
    /// <summary>
    /// Template for one wizard question: EnsureHaveAnswer asks only when the answer is missing, and
    /// ValidateAnswer decides whether the wizard moves on.
    /// </summary>
    abstract class BaseQuestion<T> where T : IActionConfiguration
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="BaseQuestion{T}" /> class.
        /// </summary>
        /// <param name="configuration">The configuration.</param>
        protected BaseQuestion(T configuration)
        {
            Configuration = configuration;
        }

        protected T Configuration { get; }

        /// <summary>
        /// Gets a value indicating whether this <see cref="BaseQuestion{T}" /> is required.
        /// </summary>
        /// <value>
        ///   <c>true</c> if required; otherwise, <c>false</c>.
        /// </value>
        protected bool Required { get; }

        /// <summary>
        /// Ensures the have answer.
        /// </summary>
        public void EnsureHaveAnswer()
        {
            // Answers given on the command line are never asked for again; they are only
            // validated.
            if (!HaveAnswer())
            {
                AskQuestion();
            }
        }

        /// <summary>
        /// Validates the answer.
        /// </summary>
        /// <returns></returns>
        public virtual bool ValidateAnswer()
        {
            // Default accepts any answer; override this to reject one and clear it so it is asked
            // again.
            return true;
        }

        /// <summary>
        /// Asks the question.
        /// </summary>
        protected abstract void AskQuestion();

        /// <summary>
        /// Haves the answer.
        /// </summary>
        /// <returns></returns>
        protected abstract bool HaveAnswer();

        /// <summary>
        /// Queries the user.
        /// </summary>
        /// <param name="query">The query.</param>
        /// <returns></returns>
        protected string QueryUser(string query)
        {
            System.Console.WriteLine(query);
            return System.Console.ReadLine();
        }

        /// <summary>
        /// Get secure string from user input.
        /// </summary>
        /// <param name="query"></param>
        /// <returns></returns>
        protected SecureString SensitiveQueryUser(string query)
        {
            System.Console.WriteLine(query);
            // The password is read key by key without echo; redirected input is still read as a line.
            if (System.Console.IsInputRedirected)
            {
                return System.Console.ReadLine().ToSecureString();
            }
            return ReadHiddenLine();
        }

        private static SecureString ReadHiddenLine()
        {
            var secure = new SecureString();
            while (true)
            {
                var key = System.Console.ReadKey(true);
                if (key.Key == ConsoleKey.Enter)
                {
                    break;
                }
                if (key.Key == ConsoleKey.Backspace)
                {
                    if (secure.Length > 0)
                    {
                        secure.RemoveAt(secure.Length - 1);
                    }
                    continue;
                }
                if (key.KeyChar != '\0')
                {
                    secure.AppendChar(key.KeyChar);
                }
            }
            System.Console.WriteLine();
            return secure;
        }

        protected void ShowMessage(string message)
        {
            System.Console.WriteLine(message);
        }
    }
}
