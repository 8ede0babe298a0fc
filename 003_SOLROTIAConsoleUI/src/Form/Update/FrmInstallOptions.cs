/*
 * Asks what to do with an update that is already downloaded. Each button closes the dialog with
 * its own result: Abort cancels the update, OK installs now, and Cancel installs when the Console
 * closes. Escape gives Cancel as well, since that button is the form's CancelButton.
 */
using DevExpress.XtraEditors;
using System;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager;

namespace SOLROTIA.Console.UI.Form.Update
{
    public partial class FrmInstallOptions : Base.FrmBase
    {
        public UpdateAction Action { get; set; }

        protected override void OnInitializingComponent()
        {
            base.OnInitializingComponent();
            InitializeComponent();
        }

        private void ButCancelUpdate_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Abort;
            Close();
        }

        private void ButInstallNow_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
            Close();
        }

        private void ButInstallOnClose_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }
    }

}
