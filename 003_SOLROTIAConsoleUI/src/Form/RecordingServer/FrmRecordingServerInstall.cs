/*
 * Shows a five-page wizard that gathers recording server install arguments and returns an install
 * command built from them. The constructor stores the arguments and moves to the first page. Every
 * page change hands that same arguments object to the new page, so all pages read and fill one
 * shared instance. GetConsoleCommand then passes that instance to the command factory. Page set-up
 * and the localized title are attached during component initialization.
 */
using SOLROTIA.Console.Common.Business.Argument;
using SOLROTIA.Console.UI.Interfaces;
using SOLROTIA.Console.UI.Localization;
using SOLROTIA.Console.UI.Models;
using SOLROTIA.Console.UI.UserControls;
using Daldevel.RemoteDesktopManager.Properties;
using System.ComponentModel;

namespace SOLROTIA.Console.UI.Form.RecordingServer
{
    public class FrmRecordingServerInstall : FrmSimpleWizard
    {
        #region Fields

        private readonly InstallRecordingServerArguments parameters;
        private IContainer components;

        #endregion

        #region Constructors

        public FrmRecordingServerInstall(InstallRecordingServerArguments installParameters = null)
        {
            // Stored before MoveToFirstPage so that PageChanged, which reads this field, already
            // has it if that move raises a page change. A null argument is kept as is and passed
            // on to the pages and the command.
            this.parameters = installParameters;

            MoveToFirstPage();
        }

        protected override IConsoleCommand GetConsoleCommand()
        {
            return ConsoleCommandFactory.Get(Enums.CLICommand.RecordingInstall, parameters);
        }

        #endregion

        protected override string GetOkButtonCaption()
        {
            return UIResources.lblInstall;
        }

        protected override bool ShowEulaConfirmationLabel => true;

        #region Dialog method overrides

        protected override void OnInitializingComponent()
        {
            base.OnInitializingComponent();

            // Designer layout runs before the pages are created. The Translating handler replaces
            // the designer's fixed caption with the localized menu text whenever translation runs.
            InitializeComponent();

            //Initializations which are run after the call to the controls auto-generated initialization
            this.InitializePages();

            Translating += (sender, args) =>
            {
                this.Text =  UIResources.mnuInstallRecordingServer;
            };
        }

        protected override void PageChanged(IWizardPage page)
        {
            base.PageChanged(page);
                        
            // A null page gets nothing; any other page receives the form's single arguments
            // object.
            if (page != null)
            {
                page.Parameters = parameters;
            }
        }

        #endregion

        #region Region methods

        private void InitializePages()
        {
            // The array order is the sequence handed to InitPages, ending with the shared
            // confirmation page.
            InitPages(new IWizardPage[]
            {
                new UCFileInformationRecordingInstall(),
                new UCServerDetailsRecordingInstall(),
                new UCServiceAccountRecordingInstall(),
                new UCDPSCredentialsRecordingInstall(),
                new UCConfirmation()
            });
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();

            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FrmRecordingServerInstall));
            ((ISupportInitialize)(this.panelControlFooter)).BeginInit();
            this.SuspendLayout();
            // 
            // panelControlFooter
            // 
            this.panelControlFooter.Location = new System.Drawing.Point(0, 455);
            this.panelControlFooter.Size = new System.Drawing.Size(623, 33);
            // 
            // FrmRecordingServerInstall
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(623, 488);
            this.IconOptions.Icon = ((System.Drawing.Icon)(resources.GetObject("FrmRecordingServerInstall.IconOptions.Icon")));
            this.IconOptions.Image = ((System.Drawing.Image)(resources.GetObject("FrmRecordingServerInstall.IconOptions.Image")));
            this.MinimumSize = new System.Drawing.Size(625, 520);
            this.Name = "FrmRecordingServerInstall";
            this.Text = "FrmRecordingServerInstall";
            ((ISupportInitialize)(this.panelControlFooter)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

    }
}
