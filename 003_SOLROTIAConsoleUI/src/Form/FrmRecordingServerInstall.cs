/*
 * Builds a five-page wizard for installing the recording server. Every page is built over one
 * shared InstallRecordingServerArguments object and fills it in. The console command comes from
 * that same object through the factory.
 */
#region Using Directives

using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using SOLROTIA.Console.Common.Business.Argument;
using SOLROTIA.Console.Common.Business.Response;
using SOLROTIA.Console.UI.Enums;
using SOLROTIA.Console.UI.Interfaces;
using SOLROTIA.Console.UI.Models;
using SOLROTIA.Console.UI.UserControls;

#endregion

namespace SOLROTIA.Console.UI.Form
{
	public class FrmRecordingServerInstall : FrmSimpleWizard
	{
		#region Properties

		public InstanceSummary InstanceSummary { get; set; }

		/// <summary>
		/// Created once per form and never replaced, so values entered on one page are visible to
		/// later pages and to the command.
		/// </summary>
		private readonly InstallRecordingServerArguments parameters = new InstallRecordingServerArguments();

		private IContainer components;

		#endregion

		#region Constructors

		public FrmRecordingServerInstall(InstanceSummary instanceSummary)
		{
			this.InstanceSummary = instanceSummary;
			this.InitializeComponent();
			// InitializeComponent sets Text to the type name, so the real caption must be set
			// after it.
			this.Text = "Install The Recording Server";
			this.InitPages(new IWizardPage[]
			{
				new UCEula(parameters),
				new UCFileInformationRecordingInstall(parameters),
				new UCDPSCredentialsRecordingInstall(parameters),
				new UCServerDetailsRecordingInstall(parameters),
				new UCConfirmation(parameters)
			});
		}

		#endregion Constructors

		#region Methods

		#region Override

		protected override IConsoleCommand GetConsoleCommand()
		{
			return ConsoleCommandFactory.Get(CLICommand.RecordingInstall, this.parameters);
		}

		protected override string GetOkButtonCaption()
		{
			return "Install";
		}

		
		protected override void PageChanged(IWizardPage page)
		{
			base.PageChanged(page);
			// Assign the shared argument so that we can read it backwords.. sort of.
			if (page != null)
			{
				// A null page gets no assignment; otherwise the active page is pointed back at the
				// shared arguments.
				page.Parameters = this.parameters;
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (this.components != null))
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		#endregion Override

		#region Designer

		private void InitializeComponent()
		{
			this.components = new Container();
			this.AutoScaleMode = AutoScaleMode.Font;
			this.ClientSize = new Size(800, 450);
			this.Text = "FrmRecordingServerInstall";
		}

		#endregion Designer

		#endregion Methods
	}
}
