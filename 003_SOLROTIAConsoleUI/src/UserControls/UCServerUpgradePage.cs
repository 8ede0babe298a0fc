using System.Drawing;
using SOLROTIA.Console.Common.Business.Argument;

namespace SOLROTIA.Console.UI.UserControls
{
    /// <summary>
    /// A wizard page that edits the arguments of a server upgrade.
    /// </summary>
    public class UCServerUpgradePage : UCBaseWizardPage<UpgradeArguments>
    {
        public UCServerUpgradePage(string id, string description, Image image) : base(id, description, image)
        {
        }
    }
}
