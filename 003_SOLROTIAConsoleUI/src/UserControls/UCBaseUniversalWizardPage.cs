using System.Drawing;
using SOLROTIA.Console.Common.Business.Argument;

namespace SOLROTIA.Console.UI.UserControls
{
    /// <summary>
    /// A wizard page that any wizard can show, whatever its arguments.
    /// </summary>
    public class UCBaseUniversalWizardPage : UCBaseWizardPage<SOLROTIACommandArguments>
    {
        public UCBaseUniversalWizardPage(string id, string description, Image image) : base(id, description, image)
        {
        }
    }
}
