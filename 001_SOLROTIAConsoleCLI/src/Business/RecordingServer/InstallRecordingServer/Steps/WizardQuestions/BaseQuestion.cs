/*
 * Base for the wizard questions. Each subclass says whether its answer is already present, how to
 * ask for it and, optionally, how to check it, while this class supplies the console input and
 * output. EnsureHaveAnswer asks only when HaveAnswer reports a gap, so answers given as command
 * arguments skip the prompt.
 */
using System;
using Daldevel.Utils;

namespace SOLROTIA.Console.CLI.Business.RecordingServer.InstallRecordingServer.Steps.WizardQuestions
{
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
        protected bool Required { get; }
        
        public void EnsureHaveAnswer()
        {
            if (!HaveAnswer())
            {
                AskQuestion();
            }
        }

        /// <summary>
        /// The default accepts any answer, including a blank one, so a subclass without an override
        /// never repeats its question.
        /// </summary>
        public virtual bool ValidateAnswer()
        {
            return true;
        }

        /// <summary>
        /// Returns the raw line as read, without trimming.
        /// </summary>
        protected string QueryUser(string query)
        {
            System.Console.WriteLine(query);
            return System.Console.ReadLine();
        }
        
        protected System.Security.SecureString SensitiveQueryUser(string query)
        {
            System.Console.WriteLine(query);
            // The password is read key by key without echo; redirected input is still read as a line.
            if (System.Console.IsInputRedirected)
            {
                return Daldevel.Utils.StringUtils.ToSecureString(System.Console.ReadLine());
            }
            return ReadHiddenLine();
        }

        /// <summary>
        /// Backspace drops the last character and does nothing on empty input. Keys with no
        /// character, such as the arrow keys, are skipped.
        /// </summary>
        private static System.Security.SecureString ReadHiddenLine()
        {
            var secure = new System.Security.SecureString();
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
            // Typed keys are not echoed, so this line moves the cursor past the Enter.
            System.Console.WriteLine();
            return secure;
        }

        protected void ShowMessage(string message)
        {
            System.Console.WriteLine(message);
        }
    }
}
