/*
 * Wizard page where the user chooses the scheduler installation source through an embedded
 * UCSolrotiaSourceSelection control. SetParameters loads the zip path and release type from the
 * arguments, UpdateParameters stores them back, and ValidateData defers entirely to the child
 * control. The release type goes through a string in the arguments, parsed on load and written
 * back with ToString.
 */
using SOLROTIA.Console.Common.Business;
using SOLROTIA.Console.Common.Business.Argument;
using SOLROTIA.Console.UI.Controls;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Properties;
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace SOLROTIA.Console.UI.UserControls.Scheduler;

/// <summary>
/// Registered with page id "INSTALLATION_FILE_SCHEDULER" and the select-installation-file title.
/// </summary>
public class UCSchedulerInstallationFileStandalone : UCBaseWizardPage<InstallSchedulerStandaloneArguments>
{
    private IContainer components = null;
    private UCSolrotiaSourceSelection ucSolrotiaSourceSelection;
    private Controls.LineLabelControl lblSource;

    public UCSchedulerInstallationFileStandalone()
        : base("INSTALLATION_FILE_SCHEDULER", UIResources.lblSelectInstallationFile, ImageResources.GetSvgLargeImage("BRAROVANScheduler"))
    {
        InitializeComponent();
    }

    protected override void SetParameters(InstallSchedulerStandaloneArguments parameters)
    {
        base.SetParameters(parameters);

        ucSolrotiaSourceSelection.ZipPath = this.parameters?.SourceZipPath;
        // ReleaseType is stored as a string, so a null or unparseable value falls back to
        // ReleaseType.Release instead of failing.
        ucSolrotiaSourceSelection.ReleaseType = Enum.TryParse(this.parameters?.ReleaseType, out ReleaseType releaseType) ? releaseType : ReleaseType.Release;
        // Child edits are forwarded to CallDataChanged through this handler, which is attached
        // here rather than in InitializeComponent.
        ucSolrotiaSourceSelection.EditValueChanged += (sender, e) => CallDataChanged();
        
        CallDataChanged(true);
    }

    protected override void UpdateParameters()
    {
        // Without an argument object there is nowhere to store the selection.
        if (parameters == null)
            return;
 
        parameters.SourceZipPath = ucSolrotiaSourceSelection?.ZipPath;
        // Saved as the enum name so that the Enum.TryParse in SetParameters can read it back.
        parameters.ReleaseType = ucSolrotiaSourceSelection?.ReleaseType.ToString(); 
    }

    protected override bool ValidateData()
    {
        // The page is valid exactly when the source selection control reports valid data.
        return ucSolrotiaSourceSelection.ValidateData();
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    #region Component Designer generated code

    /// <summary> 
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
        ucSolrotiaSourceSelection = new UCSolrotiaSourceSelection();
        lblSource = new SOLROTIA.Console.UI.Controls.LineLabelControl();
        SuspendLayout();
        // 
        // ucSolrotiaSourceSelection
        // 
        ucSolrotiaSourceSelection.Location = new System.Drawing.Point(8, 24);
        ucSolrotiaSourceSelection.Name = "ucSolrotiaSourceSelection";
        ucSolrotiaSourceSelection.ReleaseType = ReleaseType.Release;
        ucSolrotiaSourceSelection.ShowReleaseType = true;
        ucSolrotiaSourceSelection.Size = new System.Drawing.Size(559, 215);
        ucSolrotiaSourceSelection.TabIndex = 0;
        ucSolrotiaSourceSelection.ZipPath = null;
        // 
        // lblSource
        // 
        lblSource.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
        lblSource.Dock = DockStyle.Top;
        lblSource.LineVisible = true;
        lblSource.Location = new System.Drawing.Point(10, 10);
        lblSource.Name = "lblSource";
        lblSource.Size = new System.Drawing.Size(555, 13);
        lblSource.TabIndex = 1;
        lblSource.Text = "Source";
        // 
        // UCSchedulerInstallationFileStandalone
        // 
        AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        AutoScaleMode = AutoScaleMode.Font;
        Controls.Add(lblSource);
        Controls.Add(ucSolrotiaSourceSelection);
        Name = "UCSchedulerInstallationFileStandalone";
        Padding = new Padding(10);
        Size = new System.Drawing.Size(575, 247);
        ResumeLayout(false);
    }

    #endregion
}
