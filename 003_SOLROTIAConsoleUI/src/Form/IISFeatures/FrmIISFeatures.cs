using System;
using System.IO;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using SOLROTIA.Console.Common.Business.Argument;
using SOLROTIA.Console.Common.Business.Helper.IIS;
using SOLROTIA.Console.Common.Business.Helper.Log;
using SOLROTIA.Console.Common.Business.Manager;
using SOLROTIA.Console.UI.Form.Base;
using SOLROTIA.Console.UI.Helper;
using SOLROTIA.Console.UI.Models;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Properties;

namespace SOLROTIA.Console.UI.Form.IISFeatures
{
    /// <summary>
    /// Lists the IIS features the server needs and whether each is installed, and saves a
    /// diagnostic file (the support package of the server diagnostic command).
    /// </summary>
    public partial class FrmIISFeatures : FrmBaseDialog
    {
        private SimpleButton butSaveDiagnostic;

        public FrmIISFeatures()
        {
            HeaderText = UIResources.lblIISFeatures;
            CancelButtonCaption = UIResources.lblClose;
            LoadFeatures();
        }

        protected override void OnInitializingComponent()
        {
            base.OnInitializingComponent();
            InitializeComponent();
            HeaderLogo = ImageResources.GetSvgLargeImage("FeaturesChecked");

            butSaveDiagnostic = new SimpleButton
            {
                Name = "butSaveDiagnostic",
                Text = UIResources.lblSaveSupportPackage,
                AutoSize = true,
                MinimumSize = new System.Drawing.Size(75, 23),
                TabIndex = 1,
            };
            butSaveDiagnostic.Click += ButSaveDiagnostic_Click;
            AddToPanel(butSaveDiagnostic);
        }

        private async void ButSaveDiagnostic_Click(object sender, EventArgs e)
        {
            saveFileDialogDiagnostic.FileName = ServerDiagnosticArguments.GetDefaultFileName();
            if (saveFileDialogDiagnostic.ShowDialog(this) != DialogResult.OK)
            {
                return;
            }

            var savePath = saveFileDialogDiagnostic.FileName;
            var output = await UICommandRunner.Run(new ServerDiagnosticCommand(new ServerDiagnosticArguments { SavePath = savePath }));
            if (output.ExitCode == 0 && File.Exists(savePath))
            {
                MessageHelper.Information(this, string.Format(MsgResources.FileSaved, savePath));
            }
        }

        /// <summary>
        /// The features are read from the registry entries IIS keeps; a machine without IIS shows
        /// every feature as missing.
        /// </summary>
        private void LoadFeatures()
        {
            try
            {
                gridControlFeatures.DataSource = new IISHelper().GetPrerequisites();
            }
            catch (Exception ex)
            {
                LogManager.GetLogger().LogError(ex);
                MessageHelper.Error(this, ex.Message, false);
            }
        }
    }
}
