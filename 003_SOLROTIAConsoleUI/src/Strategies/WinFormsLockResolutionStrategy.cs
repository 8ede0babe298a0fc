using System.Collections.Generic;
using System.Windows.Forms;
using SOLROTIA.Console.Common.Business.Interfaces;
using SOLROTIA.Console.Common.Enums;
using SOLROTIA.Console.Common.Utils;
using SOLROTIA.Console.UI.Form;

namespace SOLROTIA.Console.UI.Strategies
{
    /// <summary>
    /// Windows Forms implementation of file lock resolution strategy.
    /// Shows a dialog asking the user to end the locking processes, retry or cancel.
    /// </summary>
    public class WinFormsLockResolutionStrategy : ILockResolutionStrategy
    {
        /// <summary>
        /// Shows lock resolution dialog to the user.
        /// </summary>
        /// <param name="lockedFiles">Locked files with lock information</param>
        /// <param name="attemptNumber">Current attempt number</param>
        /// <param name="maxAttempts">Maximum retry attempts</param>
        /// <returns>User's choice: Terminate and continue, Retry or Cancel</returns>
        public LockResolutionAction RequestUserAction(Dictionary<string, List<LockingProcessInfo>> lockedFiles, int attemptNumber, int maxAttempts)
        {
            LockResolutionAction action = LockResolutionAction.Cancel;
            try
            {
                // With no open form there is no UI thread to show the dialog on, so the result
                // stays Cancel.
                if (Application.OpenForms.Count > 0)
                {
                    // The first open form is taken as the owner and the thread to marshal onto.
                    var mainForm = Application.OpenForms[0];
                    
                    // Syncrounous invokation to the main dialog to pause execution.
                    mainForm?.Invoke(new System.Action(() =>
                    {
                        using (var frm = new FrmFileLockResolution(lockedFiles))
                        {
                            // attemptNumber and maxAttempts are not passed to the dialog; only the
                            // locked files are shown.
                            frm.ShowDialog(mainForm);
                            action = frm.UserAction;
                        }
                    }));
                }
                else
                {
                    // Default to Cancel for non-interactive sessions
                    action = LockResolutionAction.Cancel;
                }
            }
            catch (System.Exception)
            {
                // If dialog cannot be shown, default to Cancel
                action = LockResolutionAction.Cancel;
            }

            return action;            
        }
    }
}
