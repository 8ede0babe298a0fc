/*
 * A wizard page that lets the user pick an installation zip and release type, and decides whether
 * the wizard may move past it. SetParameters loads the shared InstallArguments into the embedded
 * source-selection control and hooks its change event, and UpdateParameters writes the control's
 * values back. On Next, the base checks run first, then the pre-install checks. These may show an
 * error or a confirmation dialog, and finally run a pre-install command under a wait form.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using SOLROTIA.Console.Common.Business;
using SOLROTIA.Console.Common.Business.Argument;
using SOLROTIA.Console.Common.Business.Manager;
using SOLROTIA.Console.UI.Business;
using SOLROTIA.Console.UI.Controls;
using SOLROTIA.Console.UI.Helper;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Properties;
using Daldevel.Images;
using SOLROTIA.Console.Common.Business.Helper;
using SOLROTIA.Console.UI.Models;

namespace SOLROTIA.Console.UI.UserControls;
public class UCFileInformationServerInstall : UCBaseWizardPage<InstallArguments>
{
    private System.ComponentModel.IContainer components = null;
    private GroupControl FilesInformationGroup;
    private OpenFileDialog openFileDialog;
    private LineLabelControl lblInstallationSource;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
    private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog;
    private UCSolrotiaSourceSelection ucSolrotiaSourceSelection;

    #region Constructors

    public UCFileInformationServerInstall() : base("Installation-File", UIResources.lblSelectInstallationFile, ImageResources.GetSvgLargeImage("SOLROTIA", ImagePaletteType.Blue))
    {
        InitializeComponent();
    }

    #endregion

    #region Methods

    public override bool CanMoveNext()
    {
        // The && short-circuits, so the dialogs and the pre-install command only run when the base
        // check already passes.
        return base.CanMoveNext() && EvaluatePreInstallChecks();
    }

    protected sealed override void SetParameters(InstallArguments installParameters)
    {
        base.SetParameters(installParameters);

        ucSolrotiaSourceSelection.ZipPath = parameters?.SourceZipPath;
        // A null or unrecognised release-type string falls back to ReleaseType.Release.
        ucSolrotiaSourceSelection.ReleaseType = Enum.TryParse(parameters?.ReleaseType, out ReleaseType releaseType) ? releaseType : ReleaseType.Release;
        // Any edit in the selection control raises the page's data-changed notification.
        ucSolrotiaSourceSelection.EditValueChanged += (sender, e) => CallDataChanged();
        // Notifies once right after loading, so the page reacts to the loaded values.
        CallDataChanged(true);
    }

    protected override void UpdateParameters()
    {
        // With no arguments object there is nowhere to store the control's values.
        if (parameters is null) return;


        parameters.SourceZipPath = ucSolrotiaSourceSelection.ZipPath;
        parameters.ReleaseType = ucSolrotiaSourceSelection.ReleaseType.ToString();
    }

    protected override bool ValidateData()
    {
        return ucSolrotiaSourceSelection.ValidateData();
    }

    private bool EvaluatePreInstallChecks()
    {
        // A Kestrel installation needs a package version of at least 2023.3.0. An older package
        // blocks the page with an error.
        if (parameters.KestrelInstallation && !IsKestrelMinimalVersion())
        {
            MessageHelper.Error(ParentForm, string.Format(MsgResources.ThisFeatureRequiresADaldevelServerVersionGreaterOrEqualThan, "2023.3.0"));
            return false;
        }

        // A blank path skips the signature check. A failed check asks for confirmation, and any
        // answer other than Yes keeps the user on this page.
        if (!string.IsNullOrWhiteSpace(ucSolrotiaSourceSelection.ZipPath) && new InstallationHelper().CheckZipCertificate(ucSolrotiaSourceSelection.ZipPath) is false)
        {
            if (MessageHelper.Confirmation(ParentForm, MsgResources.TheDigitalSignatureCouldNotBeVerifiedDoYouWantToContinue, MessageBoxIcon.Warning) != DialogResult.Yes) return false;
        }

        //Package is in the correct location.
        parameters.InstallVersion = GetInstallVersion();

        using (WaitFormHelper.ShowWaitForm(MsgResources.LoadingPreInstallInformation))
        {
            var preInstallCheckArguments = new PreInstallCheckArguments
            {
                InstallationZipPath = ucSolrotiaSourceSelection.ZipPath,
                ReleaseType = ucSolrotiaSourceSelection.ReleaseType.ToString()
            };

            var preInstallCheckCommand = new PreInstallCheckCommand(preInstallCheckArguments, ParentForm);

            // The command's result decides whether the page can advance, and its messages are
            // logged against the parent form.
            return preInstallCheckCommand.ToConsoleAction(LogManager.GetLogger(new MessageLogger(ParentForm))).Execute(); // Call all required checks.
        }
    }

    private string GetInstallVersion()
    {
        // Reads the path and release type stored in the arguments, not the control's current
        // values.
        return VersionHelper.GetVersion(parameters.SourceZipPath, parameters.ReleaseType);
    }

    private bool IsKestrelMinimalVersion()
    {
        Version kestrelMinimalVersion = Version.Parse("2023.3.0");

        // Version.Parse throws if the returned string is not a valid version. For example,
        // 2023.3.0 compares as 0 and passes, while 2023.2.5 compares as negative and fails.
        return Version.Parse(GetInstallVersion()).CompareTo(kestrelMinimalVersion) >= 0;
    }

    #endregion

    #region Controls

    /// <summary> 
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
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
            FilesInformationGroup = new GroupControl();
            tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            lblInstallationSource = new SOLROTIA.Console.UI.Controls.LineLabelControl();
            ucSolrotiaSourceSelection = new UCSolrotiaSourceSelection();
            openFileDialog = new System.Windows.Forms.OpenFileDialog();
            folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
            ((System.ComponentModel.ISupportInitialize)FilesInformationGroup).BeginInit();
            FilesInformationGroup.SuspendLayout();
            tableLayoutPanel1.SuspendLayout();
            SuspendLayout();
            // 
            // FilesInformationGroup
            // 
            FilesInformationGroup.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            FilesInformationGroup.Controls.Add(tableLayoutPanel1);
            FilesInformationGroup.Dock = System.Windows.Forms.DockStyle.Fill;
            FilesInformationGroup.Location = new System.Drawing.Point(0, 0);
            FilesInformationGroup.Name = "FilesInformationGroup";
            FilesInformationGroup.ShowCaption = false;
            FilesInformationGroup.Size = new System.Drawing.Size(669, 210);
            FilesInformationGroup.TabIndex = 126;
            FilesInformationGroup.Text = "Files information";
            // 
            // tableLayoutPanel1
            // 
            tableLayoutPanel1.ColumnCount = 1;
            tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            tableLayoutPanel1.Controls.Add(lblInstallationSource, 0, 0);
            tableLayoutPanel1.Controls.Add(ucSolrotiaSourceSelection, 0, 1);
            tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            tableLayoutPanel1.Padding = new System.Windows.Forms.Padding(10);
            tableLayoutPanel1.RowCount = 2;
            tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            tableLayoutPanel1.Size = new System.Drawing.Size(669, 210);
            tableLayoutPanel1.TabIndex = 3;
            // 
            // lblInstallationSource
            // 
            lblInstallationSource.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            lblInstallationSource.Dock = System.Windows.Forms.DockStyle.Bottom;
            lblInstallationSource.LineVisible = true;
            lblInstallationSource.Location = new System.Drawing.Point(13, 13);
            lblInstallationSource.Name = "lblInstallationSource";
            lblInstallationSource.Size = new System.Drawing.Size(643, 19);
            lblInstallationSource.TabIndex = 4;
            lblInstallationSource.Text = "Installation Source";
            // 
            // ucSolrotiaSourceSelection
            // 
            ucSolrotiaSourceSelection.Dock = System.Windows.Forms.DockStyle.Fill;
            ucSolrotiaSourceSelection.Location = new System.Drawing.Point(13, 38);
            ucSolrotiaSourceSelection.Name = "ucSolrotiaSourceSelection";
            ucSolrotiaSourceSelection.ReleaseType = ReleaseType.Release;
            ucSolrotiaSourceSelection.ShowReleaseType = true;
            ucSolrotiaSourceSelection.Size = new System.Drawing.Size(643, 159);
            ucSolrotiaSourceSelection.TabIndex = 5;
            ucSolrotiaSourceSelection.ZipPath = "";
            // 
            // UCFileInformationServerInstall
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(FilesInformationGroup);
            Name = "UCFileInformationServerInstall";
            Size = new System.Drawing.Size(669, 210);
            ((System.ComponentModel.ISupportInitialize)FilesInformationGroup).EndInit();
            FilesInformationGroup.ResumeLayout(false);
            tableLayoutPanel1.ResumeLayout(false);
            tableLayoutPanel1.PerformLayout();
            ResumeLayout(false);
        }

        #endregion
    #endregion
}
