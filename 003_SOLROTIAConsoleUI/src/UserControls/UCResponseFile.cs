/*
 * Wizard page that shows the current command arguments as indented JSON in a read-only memo and
 * places no condition of its own on moving on.
 */
using System;
using System.Windows.Forms;
using SOLROTIA.Console.Common.Business.Argument;

namespace SOLROTIA.Console.UI.UserControls
{
    public partial class UCResponseFile : UCBaseWizardPage<SOLROTIACommandArguments>
    {
        public UCResponseFile() : base(UIPageType.RESPONSEFILE, Daldevel.RemoteDesktopManager.Properties.UIResources.lblResponseFile,
            Daldevel.RemoteDesktopManager.Managers.ImageResources.GetSvgLargeImage(Daldevel.RemoteDesktopManager.Managers.SvgNames.SOLROTIA))
        {
            InitializeComponent();
        }
        /// <summary>
        /// Chaining to the parameterless constructor runs InitializeComponent first, so memoEdit1
        /// exists before SetParameters writes its text.
        /// </summary>
        public UCResponseFile(SOLROTIACommandArguments parameters) : this()
        {
            this.SetParameters(parameters);
        }
        protected override void SetParameters(SOLROTIACommandArguments parameters)
        {
            base.SetParameters(parameters);
            // Serialized with serializeSensitiveInformation false so the read-only JSON shown on this page
            // leaves out the password.
            memoEdit1.Text = parameters.ToJson(formatted: true, serializeSensitiveInformation: false);
            CallDataChanged(true);
        }

        /// <summary>
        /// The page only displays the arguments and has nothing for the user to enter, so it always
        /// reports its data as valid.
        /// </summary>
        protected override bool ValidateData()
        {
            return true;
        }
    }
}
