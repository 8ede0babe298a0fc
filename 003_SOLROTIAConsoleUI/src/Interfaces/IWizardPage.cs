/*
 * Contract for one wizard step: its control, text, image and id, shared command arguments with a
 * change callback, and checks for moving on and running the command.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using SOLROTIA.Console.Common.Business.Argument;

namespace SOLROTIA.Console.UI.Interfaces
{
    public interface IWizardPage
    {
        Control Control { get; }

        string Description { get; }

        string Id { get; }

        Image Image { get; }

        SOLROTIACommandArguments Parameters { get; set; }

        Action ParametersChanged { get; set; }

        bool CanMoveNext();

        bool CanRunCommand();

        void ExecuteUpdateParametersOnFormConfirmationByUser();

        bool IsValid();
    }
}
