/*
 * Wizard page that captures the path of an installation zip for a recording server install and
 * copies it between the shared install arguments and a source-selection control. SetParameters
 * loads the path into the control, and UpdateParameters writes it back. CanMoveNext adds a
 * signature check on that path before the page can be left.
 */
using System;
using System.Windows.Forms;
using SOLROTIA.Console.Common.Business.Argument;
using SOLROTIA.Console.Common.Business.Helper;
using SOLROTIA.Console.UI.Controls;
using SOLROTIA.Console.UI.Helper;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Properties;

namespace SOLROTIA.Console.UI.UserControls
{
	public class UCFileInformationRecordingInstall : UCBaseWizardPage<InstallRecordingServerArguments>
	{
		private System.ComponentModel.IContainer components;
		private DevExpress.XtraEditors.GroupControl gbInstallation1;
		private System.Windows.Forms.OpenFileDialog openFileDialog;
		private LineLabelControl lblSource;
		private UCSolrotiaSourceSelection ucSolrotiaSourceSelection;

		public UCFileInformationRecordingInstall()
			: base("Install-File", UIResources.gbSelectInstallationFile, ImageResources.GetSvgLargeImage(SvgNames.SOLROTIA))
		{
			this.InitializeComponent();
		}

		/// <summary>
		/// Loads the stored zip path into the selector, then hooks its edits so each change
		/// notifies the wizard through CallDataChanged.
		/// </summary>
		protected override void SetParameters(InstallRecordingServerArguments parameters)
		{
			base.SetParameters(parameters);

			this.ucSolrotiaSourceSelection.ZipPath = this.parameters?.ZipPath;
			this.ucSolrotiaSourceSelection.EditValueChanged += (sender, e) => this.CallDataChanged();

			this.CallDataChanged(true);
		}

		public override bool CanMoveNext()
		{
			return base.CanMoveNext() && this.ValidateMsiSignature();
		}

		/// <summary>
		/// The checks run in order and stop at the first that passes. A blank path passes with no
		/// check. A path whose certificate checks out passes. Otherwise the user is asked, and only
		/// a Yes answer lets the page advance.
		/// </summary>
		private bool ValidateMsiSignature()
		{
			return string.IsNullOrWhiteSpace(parameters.ZipPath) ||
				new InstallationHelper().CheckZipCertificate(parameters.ZipPath) ||
				MessageHelper.Confirmation(this.ParentForm, MsgResources.TheDigitalSignatureCouldNotBeVerifiedDoYouWantToContinue,
					MessageBoxIcon.Warning) == DialogResult.Yes;

		}

		/// <summary>
		/// Writes the selector's current path back into the shared arguments, and does nothing
		/// while no arguments have been set.
		/// </summary>
		protected override void UpdateParameters()
		{
			if (parameters == null)
				return;

			parameters.ZipPath = ucSolrotiaSourceSelection?.ZipPath;
		}

		/// <summary>
		/// Whether the page counts as valid is left entirely to the selector control.
		/// </summary>
		protected override bool ValidateData()
		{
			return this.ucSolrotiaSourceSelection.ValidateData();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (this.components != null))
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.gbInstallation1 = new DevExpress.XtraEditors.GroupControl();
			this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
			this.lblSource = new SOLROTIA.Console.UI.Controls.LineLabelControl();
			this.ucSolrotiaSourceSelection = new SOLROTIA.Console.UI.UserControls.UCSolrotiaSourceSelection();
			((System.ComponentModel.ISupportInitialize)(this.gbInstallation1)).BeginInit();
			this.gbInstallation1.SuspendLayout();
			this.SuspendLayout();
			// 
			// gbInstallation1
			// 
			this.gbInstallation1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.gbInstallation1.Controls.Add(this.ucSolrotiaSourceSelection);
			this.gbInstallation1.Controls.Add(this.lblSource);
			this.gbInstallation1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.gbInstallation1.Location = new System.Drawing.Point(0, 0);
			this.gbInstallation1.Margin = new System.Windows.Forms.Padding(0);
			this.gbInstallation1.Name = "gbInstallation1";
			this.gbInstallation1.ShowCaption = false;
			this.gbInstallation1.Size = new System.Drawing.Size(553, 148);
			this.gbInstallation1.TabIndex = 127;
			this.gbInstallation1.Text = "Installation";
			// 
			// lblSource
			// 
			this.lblSource.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
			this.lblSource.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblSource.LineVisible = true;
			this.lblSource.Location = new System.Drawing.Point(0, 0);
			this.lblSource.Name = "lblSource";
			this.lblSource.Size = new System.Drawing.Size(553, 13);
			this.lblSource.TabIndex = 0;
			this.lblSource.Text = "Source";
			// 
			// ucSolrotiaSourceSelection
			// 
			this.ucSolrotiaSourceSelection.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ucSolrotiaSourceSelection.Location = new System.Drawing.Point(0, 13);
			this.ucSolrotiaSourceSelection.Name = "ucSolrotiaSourceSelection";
			this.ucSolrotiaSourceSelection.Size = new System.Drawing.Size(553, 135);
			this.ucSolrotiaSourceSelection.TabIndex = 1;
			this.ucSolrotiaSourceSelection.ZipPath = null;
			// 
			// UCFileInformationRecordingInstall
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.gbInstallation1);
			this.Name = "UCFileInformationRecordingInstall";
			this.Size = new System.Drawing.Size(553, 148);
			((System.ComponentModel.ISupportInitialize)(this.gbInstallation1)).EndInit();
			this.gbInstallation1.ResumeLayout(false);
			this.ResumeLayout(false);
		}
	}
}
