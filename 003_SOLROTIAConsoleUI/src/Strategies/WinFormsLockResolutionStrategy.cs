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
    /// Shows a dialog asking user to either retry or abort file lock operations.
    /// </summary>
    public class WinFormsLockResolutionStrategy : ILockResolutionStrategy
    {
        /// <summary>
        /// Shows lock resolution dialog to the user.
        /// </summary>
        /// <param name="lockedFiles">Locked files with lock information</param>
        /// <param name="attemptNumber">Current attempt number</param>
        /// <param name="maxAttempts">Maximum retry attempts</param>
        /// <returns>User's choice: Retry or Abort</returns>
        public LockResolutionAction RequestUserAction(Dictionary<string, List<LockingProcessInfo>> lockedFiles, int attemptNumber, int maxAttempts)
        {
            LockResolutionAction action = LockResolutionAction.Abort;
            try
            {
                // With no open form there is no UI thread to show the dialog on, so the result
                // stays Abort.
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
                    // Default to Abort for non-interactive sessions
                    action = LockResolutionAction.Abort;
                }
            }
            catch (System.Exception)
            {
                // If dialog cannot be shown, default to Abort
                action = LockResolutionAction.Abort;
            }

            return action;            
        }
    }
}
