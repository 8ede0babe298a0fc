/*
 * Wizard page that picks the source zip for updating a recording server, binding it to
 * UpdateZipPath of the update arguments through a source-selection control. Arguments can also
 * arrive through the second constructor, which builds the controls first and then calls
 * SetParameters. Moving on runs the base check and then shows a warning message.
 */
using System;
using System.Windows.Forms;
using SOLROTIA.Console.Common.Business.Argument;
using SOLROTIA.Console.UI.Controls;
using SOLROTIA.Console.UI.Helper;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Properties;

namespace SOLROTIA.Console.UI.UserControls
{
	public class UCFileInformationRecordingUpdate : UCBaseWizardPage<UpdateRecordingServerArguments>
	{
		private System.ComponentModel.IContainer components;
		private LineLabelControl lblSource;
		private UCSolrotiaSourceSelection ucSolrotiaSourceSelection;

		public UCFileInformationRecordingUpdate()
			: base("Recoding-Update-File", UIResources.gbSelectUpdateSourceFile, ImageResources.GetSvgLargeImage(SvgNames.SOLROTIA))
		{
			this.InitializeComponent();
		}

		/// <summary>
		/// Chains to the parameterless constructor so that InitializeComponent has created the
		/// selector before SetParameters writes its path.
		/// </summary>
		public UCFileInformationRecordingUpdate(UpdateRecordingServerArguments parameters)
			: this()
		{
			SetParameters(parameters);
		}

		public override bool CanMoveNext()
		{
			// The base check decides; the deprecation warning is shown once it passes but never
			// blocks.
			return base.CanMoveNext() && this.ShowRecordingServerInstallWarning();
		}

		/// <summary>
		/// Same flow as the install page but on UpdateZipPath: the selector gets the stored path,
		/// and each of its edits calls CallDataChanged.
		/// </summary>
		protected override void SetParameters(UpdateRecordingServerArguments parameters)
		{
			base.SetParameters(parameters);

			this.ucSolrotiaSourceSelection.ZipPath = this.parameters?.UpdateZipPath;
			this.ucSolrotiaSourceSelection.EditValueChanged += (sender, e) => this.CallDataChanged();

			this.CallDataChanged(true);
		}

		/// <summary>
		/// Copies the selector's path into UpdateZipPath, and leaves everything unchanged while no
		/// arguments have been set.
		/// </summary>
		protected override void UpdateParameters()
		{
			if (parameters == null)
				return;

			parameters.UpdateZipPath = this.ucSolrotiaSourceSelection.ZipPath;
		}

		/// <summary>
		/// Whether the page counts as valid is decided only by the selector control.
		/// </summary>
		protected override bool ValidateData()
		{
			return this.ucSolrotiaSourceSelection.ValidateData();
		}

		private bool ShowRecordingServerInstallWarning()
		{
			MessageHelper.WarningWithHyperlink(this.Parent, MsgResources.RecordingServerIsDeprecatedAndWillBeRemovedInAFutureRelease, false);

			return true;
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
			this.lblSource = new SOLROTIA.Console.UI.Controls.LineLabelControl();
			this.ucSolrotiaSourceSelection = new SOLROTIA.Console.UI.UserControls.UCSolrotiaSourceSelection();
			this.SuspendLayout();
			// 
			// lblSource
			// 
			this.lblSource.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
			this.lblSource.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblSource.LineLocation = DevExpress.XtraEditors.LineLocation.Bottom;
			this.lblSource.LineVisible = true;
			this.lblSource.Location = new System.Drawing.Point(0, 0);
			this.lblSource.Name = "lblSource";
			this.lblSource.Size = new System.Drawing.Size(490, 13);
			this.lblSource.TabIndex = 0;
			this.lblSource.Text = "Source";
			// 
			// ucSolrotiaSourceSelection
			// 
			this.ucSolrotiaSourceSelection.Dock = System.Windows.Forms.DockStyle.Top;
			this.ucSolrotiaSourceSelection.Location = new System.Drawing.Point(0, 13);
			this.ucSolrotiaSourceSelection.Name = "ucSolrotiaSourceSelection";
			this.ucSolrotiaSourceSelection.Padding = new System.Windows.Forms.Padding(10, 10, 30, 10);
			this.ucSolrotiaSourceSelection.Size = new System.Drawing.Size(490, 94);
			this.ucSolrotiaSourceSelection.TabIndex = 1;
			this.ucSolrotiaSourceSelection.ZipPath = null;
			// 
			// UCFileInformationRecordingUpdate
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.ucSolrotiaSourceSelection);
			this.Controls.Add(this.lblSource);
			this.Name = "UCFileInformationRecordingUpdate";
			this.Size = new System.Drawing.Size(490, 105);
			this.ResumeLayout(false);
		}
	}
}
