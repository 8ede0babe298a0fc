using System;
using System.Windows.Forms;

using SOLROTIA.Console.Common.Business.Argument;
using SOLROTIA.Console.Common.Business.Response;
using SOLROTIA.Console.UI.Enums;
using SOLROTIA.Console.UI.Interfaces;
using SOLROTIA.Console.UI.Models;
using SOLROTIA.Console.UI.UserControls;

using static SOLROTIA.Console.UI.Form.FrmServerInstall;

namespace SOLROTIA.Console.UI.Form
{
    public partial class FrmServerInstall : FrmWizard
	{
		#region Constructors

		public FrmServerInstall(InstanceSummary instanceSummary)
		{
			this.InstanceSummary = instanceSummary;
			this.InitializeComponent();
			this.Text = "Install A New SOLROTIA Instance";

            // decides what pages follow while accounting for conditions
            this.firstLink = new InstallPageChain() { Page = new UCEula(parameters) };
            this.activeLink = this.firstLink;
            // A skip condition that returns true hides its page. When
            // ExistingDatabaseHasAppSettings is true, only the EULA, database, file, IIS,
            // encryption key import and confirmation pages remain. When it is false, only the key
            // import page is hidden. Conditions are read on every move, so the choice on the
            // database page reshapes the path after it.
            this.firstLink.SetNextLink(new UCDatabaseInformation(parameters))
                .SetNextLink(new UCGeneral(parameters), () => parameters.ExistingDatabaseHasAppSettings)
                .SetNextLink(new UCFileInformationServerInstall(parameters))
                .SetNextLink(new UCIISSettings(parameters))
                .SetNextLink(new UCAdministratorSettings(parameters), () => parameters.ExistingDatabaseHasAppSettings)
                .SetNextLink(new UCBackupFile(parameters), () => parameters.ExistingDatabaseHasAppSettings)
                .SetNextLink(new UCImportEncryptionKeys(parameters), () => !parameters.ExistingDatabaseHasAppSettings)
                .SetNextLink(new UCConsolePassword(parameters), () => parameters.ExistingDatabaseHasAppSettings)
                .SetNextLink(new UCSchedulerInstallation(parameters), () => parameters.ExistingDatabaseHasAppSettings)
                .SetNextLink(new UCConfirmation(parameters));

            // Starts on the EULA page so the page shown matches activeLink.
            SetActivePage(firstLink.Page);
		}

		#endregion Constructors

		#region Properties

		public InstanceSummary InstanceSummary { get; set; }

		private readonly InstallArguments parameters = new InstallArguments();

		private readonly InstallPageChain firstLink;
		private InstallPageChain activeLink;

		#endregion

		#region Methods

        #region Misc

        protected override IConsoleCommand GetConsoleCommand()
		{
			return ConsoleCommandFactory.Get(CLICommand.ServerInstall, this.parameters);
		}

		#endregion Misc

		#region Override

		protected override IWizardPage GetNextPage()
		{
			// activeLink moves before the return, so HasPrev and IsOnLastPage answer for the page
			// now shown.
			this.activeLink = activeLink.GetNextLink();
			return this.activeLink.Page;
		}

		protected override string GetOkButtonCaption()
		{
			return "Install";
		}

        protected override IWizardPage GetPreviousPage()
        {
            this.activeLink = this.activeLink.GetPreviousLink();
            return this.activeLink.Page;
        }

        protected override bool HasPrev()
        {
            // The EULA link has no previous link and is never skipped, so this is false only on
            // the first page.
            return this.activeLink.GetPreviousLink() !=null;
        }

		protected override bool IsOnLastPage()
		{
            // The confirmation link ends the chain and is never skipped, so this is true only
            // there.
            return this.activeLink.GetNextLink() == null;
		}

        protected override void PageChanged(IWizardPage page)
        {
            base.PageChanged(page);
            // Assign the shared argument so that we can read it backwords.. sort of.
            if (page != null)
            {
                page.Parameters = this.parameters;
            }
        }

        #endregion Override

        #region Inner class

        /// <summary>
        /// A doubly linked list of pages, built once in the constructor. Each link holds its own
        /// skip condition.
        /// </summary>
        private class InstallPageChain
        {
            #region Properties

            public IWizardPage Page { get; set; }
            private InstallPageChain NextLink { get; set; }

            private InstallPageChain PreviousLink { get; set; }
            private Func<bool> SkipCondition { get; set; }
            #endregion

            #region Methods

            /// <summary>
            /// Get the next link that can be shown on the wizard. This skips pages whose SkipCondition returns true
            /// </summary>
            public InstallPageChain GetNextLink()
            {
                InstallPageChain nextLink = this.NextLink;
                // A null condition means the page is always shown. Reaching the end of the chain
                // yields null.
                while (nextLink?.SkipCondition?.Invoke() == true)
                {
                    nextLink = nextLink.NextLink;
                }
                return nextLink;
            }

            /// <summary>
            /// Get the previous link that can be shown on the wizard. This skips pages whose SkipCondition returns true
            /// </summary>
            public InstallPageChain GetPreviousLink()
            {
                InstallPageChain previousLink = this.PreviousLink;
                while (previousLink?.SkipCondition?.Invoke() == true)
                {
                    previousLink = previousLink.PreviousLink;
                }
                return previousLink;
            }

            /// <summary>
            /// Given a page and an optional skip condition, this method returns another InstallPageChain with the given page and skip condition wrapped inside it;
            /// </summary>
            /// <param name="page">The page that the next InstallPageChain will contain</param>
            /// <param name="skipCondition">The condition that decides if the page should be skipped in the wizard</param>
            public InstallPageChain SetNextLink(IWizardPage page, Func<bool> skipCondition = null)
            {
                // Replaces any existing next link and points the new one back here. Returning it
                // lets the calls chain in order.
                var nextLink = new InstallPageChain() { Page = page, SkipCondition = skipCondition, PreviousLink = this };
                this.NextLink = nextLink;
                return nextLink;
            }

            #endregion
        }

        #endregion

        #endregion Methods
    }
}
