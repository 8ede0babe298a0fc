using System;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using SOLROTIA.Console.Common.Business.Helper.Log;
using SOLROTIA.Console.Common.Business.Manager;
using SOLROTIA.Console.UI.Business.Managers;
using SOLROTIA.Console.UI.Models;

namespace SOLROTIA.Console.UI.UserControls
{
    /// <summary>
    /// Runs a console command in the application's process and shows what its action logs, as the
    /// command-line program would print it.
    /// </summary>
    public partial class UCCliCommand : XtraUserControl
    {
        private readonly StringBuilder output = new StringBuilder();

        public UCCliCommand()
        {
            InitializeComponent();
            txtOutput.BackColor = ThemeManager.PanelBackColor;
        }

        /// <summary>
        /// Everything logged by the last command run.
        /// </summary>
        public string Output => output.ToString();

        /// <summary>
        /// Runs the command's action and returns whether it succeeded; an exception is logged and
        /// counts as a failure.
        /// </summary>
        public bool Run(IConsoleCommand command)
        {
            output.Clear();
            txtOutput.Clear();

            var logger = LogManager.GetLogger(command.Context, new OutputLogger(this));
            try
            {
                return command.ToConsoleAction(logger).Execute();
            }
            catch (Exception ex)
            {
                logger.LogError(ex);
                return false;
            }
        }

        private void Append(string message, Color color)
        {
            output.AppendLine(message);
            txtOutput.SelectionStart = txtOutput.TextLength;
            txtOutput.SelectionColor = color;
            txtOutput.AppendText(message + Environment.NewLine);
            // The command runs on the UI thread, so pending paints are let through after each line.
            Application.DoEvents();
        }

        private class OutputLogger : ILogger
        {
            private readonly UCCliCommand owner;

            public OutputLogger(UCCliCommand owner)
            {
                this.owner = owner;
            }

            public bool DebugMode { get; set; }

            public void LogError(Exception ex) => owner.Append(DebugMode ? ex.ToString() : ex.Message, Color.Red);

            public void LogError(string message) => owner.Append(message, Color.Red);

            public void LogInfo(string message) => owner.Append(message, ThemeManager.FormForeColor);

            public void LogWarning(string message) => owner.Append(message, Color.Orange);
        }
    }
}
