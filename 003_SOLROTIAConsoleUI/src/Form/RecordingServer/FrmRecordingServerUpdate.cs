/*
 * Runs a two-page wizard for updating a recording server and returns an update command built on
 * its arguments. As in the install form, every page change hands the one arguments object to the
 * new page. Before the update goes ahead, a confirmation callback asks the user to confirm the
 * target version. That version is taken from the update archive's file name or, when no archive is
 * given, from the latest GA version in the version repository. This form builds
 * RecordingUpdateCommand directly and turns off response files that carry a password.
 */
using Daldevel.RemoteDesktopManager.Properties;
using SOLROTIA.Console.Common.Business;
using SOLROTIA.Console.Common.Business.Action;
using SOLROTIA.Console.Common.Business.Argument;
using SOLROTIA.Console.Common.Business.Manager;
using SOLROTIA.Console.UI.Helper;
using SOLROTIA.Console.UI.Interfaces;
using SOLROTIA.Console.UI.Localization;
using SOLROTIA.Console.UI.Models;
using SOLROTIA.Console.UI.UserControls;
using System.ComponentModel;
using System.IO;
using System.Text.RegularExpressions;

namespace SOLROTIA.Console.UI.Form.RecordingServer
{
    public class FrmRecordingServerUpdate : FrmSimpleWizard
    {
        #region Fields

        private readonly UpdateRecordingServerArguments parameters;
        private IContainer components;

        #endregion

        #region Constructors

        public FrmRecordingServerUpdate(UpdateRecordingServerArguments updateRecordingParameters)
        {
            this.parameters = updateRecordingParameters;

            MoveToFirstPage();
        }

        protected override IConsoleCommand GetConsoleCommand()
        {
            // Built directly rather than through ConsoleCommandFactory, wrapping the same
            // arguments instance the pages have edited.
            return new RecordingUpdateCommand(parameters);
        }

        #endregion
        protected override string GetOkButtonCaption()
        {
            return UIResources.lblUpdate;
        }

        protected override bool ShowEulaConfirmationLabel => true;
        protected override bool IsUpdate => true;


        #region Dialog method overrides

        protected override void OnInitializingComponent()
        {
            base.OnInitializingComponent();

            InitializeComponent();
            
            //Initializations which are run after the call to the controls auto-generated initialization
            this.InitializePages();

            Translating += (sender, args) =>
            {
                this.Text = UIResources.gbUpdateRecordingServer;
            };

            // Set after the pages are initialized, so this wizard does not allow a response file
            // that includes a password.
            AllowResponseFileWithPassword = false;
        }

        protected override void PageChanged(IWizardPage page)
        {
            base.PageChanged(page);
            
            if (page != null)
            {
                page.Parameters = parameters;
            }
        }

        #endregion

        #region Region methods

        private void InitializePages()
        {
            InitPages(new IWizardPage[]
            {
                new UCFileInformationRecordingUpdate(),
                new UCConfirmation()
            });

            // Returns true to go ahead and false to stop. For example, an UpdateZipPath ending in
            // "Recorder_2.5.13.zip" leaves "Recorder_2.5.13"; the regex then picks "2.5.13", and
            // the prompt asks about that version.
            ConfirmationFunction = () =>
            {
                var filename = string.Empty;

                if (!string.IsNullOrEmpty(parameters.UpdateZipPath))
                {
                    filename = Path.GetFileNameWithoutExtension(parameters.UpdateZipPath);

                    var match = Regex.Match(filename, @"(\d+\.\d+\.\d+)");
                    if (match.Success)
                    {
                        filename = match.Value;
                    }
                    else
                    {
                        // A file name with no such version returns true at once, and no prompt is
                        // shown.
                        return true;
                    }
                }
                else
                {
                    try
                    {
                        // With no archive path, the latest GA-tagged version is named. Any failure
                        // there is logged, and the prompt shows the N/A text instead of stopping
                        // the update.
                        filename = SOLROTIAVersionRepository.GetLatestVersion(ReleaseType.GATag).Version.ToString();
                    }
                    catch (System.Exception ex)
                    {
                        LogManager.GetLogger().LogError(ex);
                        filename = UIResources.lblNA;
                    }
                }

                // Only a Yes answer confirms; any other dialog result returns false.
                return MessageHelper.Confirmation(this, string.Format(MsgResources.DoYouReallyWantToUpdateToVersionX, filename)) == System.Windows.Forms.DialogResult.Yes;
            };
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();

            base.Dispose(disposing);
        }

        #endregion

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FrmRecordingServerUpdate));
            ((ISupportInitialize)(this.panelControlFooter)).BeginInit();
            this.SuspendLayout();
            // 
            // panelControlFooter
            // 
            this.panelControlFooter.Location = new System.Drawing.Point(0, 417);
            this.panelControlFooter.Size = new System.Drawing.Size(593, 33);
            // 
            // FrmRecordingServerUpdate
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(593, 450);
            this.IconOptions.Icon = ((System.Drawing.Icon)(resources.GetObject("FrmRecordingServerUpdate.IconOptions.Icon")));
            this.IconOptions.Image = ((System.Drawing.Image)(resources.GetObject("FrmRecordingServerUpdate.IconOptions.Image")));
            this.MinimumSize = new System.Drawing.Size(595, 482);
            this.Name = "FrmRecordingServerUpdate";
            this.Text = "FrmRecordingServerUpdate";
            ((ISupportInitialize)(this.panelControlFooter)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }

}
