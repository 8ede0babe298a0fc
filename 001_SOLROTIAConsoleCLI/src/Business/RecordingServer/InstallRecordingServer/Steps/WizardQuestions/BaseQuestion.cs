using System;
using Daldevel.Utils;

namespace SOLROTIA.Console.CLI.Business.RecordingServer.InstallRecordingServer.Steps.WizardQuestions
{
    /// <summary>
    /// Base for an interactive question: EnsureHaveAnswer asks only when HaveAnswer is false, and
    /// ValidateAnswer may clear a value to force the question again.
    /// </summary>
    internal abstract class BaseQuestion<T> 
        where T : IActionConfiguration
    {
        protected abstract void AskQuestion();
        
        protected abstract bool HaveAnswer();

        protected BaseQuestion(T configuration)
        {
            Configuration = configuration;
        }

        protected T Configuration { get; }
        /// <summary>
        /// Required is never assigned in this class, so it always stays false here.
        /// </summary>
        protected bool Required { get; }
        
        public void EnsureHaveAnswer()
        {
            if (!HaveAnswer())
            {
                AskQuestion();
            }
        }

        public virtual bool ValidateAnswer()
        {
            return true;
        }

        protected string QueryUser(string query)
        {
            System.Console.WriteLine(query);
            // ReadLine returns null at end of input, so callers must handle null as well as blank
            // text.
            return System.Console.ReadLine();
        }
        
        protected System.Security.SecureString SensitiveQueryUser(string query)
        {
            System.Console.WriteLine(query);
            // The password is typed in plain text and echoed to the console; it only becomes a
            // SecureString after being read.
            return Daldevel.Utils.StringUtils.ToSecureString(System.Console.ReadLine());
        }

        protected void ShowMessage(string message)
        {
            System.Console.WriteLine(message);
        }
    }
}
