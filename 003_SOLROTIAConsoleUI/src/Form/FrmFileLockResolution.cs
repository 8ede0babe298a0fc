using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Properties;
using SOLROTIA.Console.Common.Enums;
using SOLROTIA.Console.Common.Utils;
using SOLROTIA.Console.UI.Form.Base;

namespace SOLROTIA.Console.UI.Form
{
    /// <summary>
    /// Lists the files an operation cannot replace with the processes that hold them, and asks
    /// whether to end those processes and continue, retry, or cancel. Closing the dialog cancels.
    /// </summary>
    public partial class FrmFileLockResolution : FrmBaseDialog
    {
        public FrmFileLockResolution(Dictionary<string, List<LockingProcessInfo>> lockedFiles)
        {
            HeaderText = MsgResources.TheFollowingFilesAreLockedByRunningProcesses;
            memoLockedFiles.Text = Describe(lockedFiles);
        }

        public LockResolutionAction UserAction { get; private set; } = LockResolutionAction.Cancel;

        protected override void OnInitializingComponent()
        {
            base.OnInitializingComponent();
            InitializeComponent();

            // The footer flows right to left, so the buttons sit Terminate, Retry, Cancel.
            AddToPanel(butRetry);
            AddToPanel(butTerminateAndContinue);
        }

        private static string Describe(Dictionary<string, List<LockingProcessInfo>> lockedFiles)
        {
            var text = new StringBuilder();

            foreach (var lockedFile in lockedFiles)
            {
                text.AppendLine(Path.GetFileName(lockedFile.Key) + "  (" + lockedFile.Key + ")");

                foreach (var process in lockedFile.Value)
                {
                    text.AppendLine("    " + process.GetDescription());
                }

                text.AppendLine();
            }

            return text.ToString();
        }

        private void ButRetry_Click(object sender, EventArgs e)
        {
            UserAction = LockResolutionAction.Retry;
        }

        private void ButTerminateAndContinue_Click(object sender, EventArgs e)
        {
            UserAction = LockResolutionAction.TerminateAndContinue;
        }
    }
}
