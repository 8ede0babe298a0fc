/*
 * A wizard page for a server update that lets the user pick an update zip and a release type,
 * keeps both in the shared UpgradeArguments, and decides whether the wizard may move past it.
 * SetParameters loads the stored arguments into the source selector and links the selector's edits
 * to the page's data-changed notification, and UpdateParameters copies the selector back. Moving
 * next runs the base check first and then EvaluatePreInstallChecks. That method may ask about an
 * unverified zip signature or a downgrade before it runs the pre-install command under a wait
 * form.
 */
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Properties;
using DevExpress.XtraEditors;
using SOLROTIA.Console.Common.Business;
using SOLROTIA.Console.Common.Business.Argument;
using SOLROTIA.Console.Common.Business.Helper;
using SOLROTIA.Console.Common.Business.Manager;
using SOLROTIA.Console.UI.Business;
using SOLROTIA.Console.UI.Extensions;
using SOLROTIA.Console.UI.Helper;
using SOLROTIA.Console.UI.Models;
using System;
using System.ComponentModel;

namespace SOLROTIA.Console.UI.UserControls
{
    public class UCFileInformationServerUpdate : UCBaseWizardPage<UpgradeArguments>
    {
        public UCFileInformationServerUpdate() : base("Update-File", UIResources.lblSelectUpdateSourceFile, ImageResources.GetSvgLargeImage("SOLROTIA", parameters: null))
        {
            InitializeComponent();
        }

        public override bool CanMoveNext()
        {
            // && short-circuits, so the pre-install dialogs and the wait form appear only after
            // the base check has passed.
            return base.CanMoveNext() && EvaluatePreInstallChecks();
        }

        protected sealed override void SetParameters(UpgradeArguments upgradeParameters)
        {
            base.SetParameters(upgradeParameters);

            ucSolrotiaSourceSelection.ZipPath = parameters?.UpgradeZipPath;
            // A missing or unknown stored release type falls back to stable; this Enum.TryParse
            // overload is case-sensitive, so the text must match the member name exactly.
            ucSolrotiaSourceSelection.ReleaseType = Enum.TryParse<ReleaseType>(parameters?.ReleaseType, out var releaseType) ? releaseType : ReleaseType.stable;

            // Every edit in the selector raises the page's data-changed notification again.
            ucSolrotiaSourceSelection.EditValueChanged += (sender, e) => CallDataChanged();

            CallDataChanged(true);
        }

        protected override void UpdateParameters()
        {
            if (parameters == null)
            {
                return;
            }

            parameters.UpgradeZipPath = ucSolrotiaSourceSelection.ZipPath;
            parameters.ReleaseType = ucSolrotiaSourceSelection.ReleaseType.ToString();
        }

        protected override bool ValidateData()
        {
            return ucSolrotiaSourceSelection.ValidateData();
        }

        private bool EvaluatePreInstallChecks()
        {
            // With no zip path the signature check is skipped; answering anything but Yes to the
            // warning keeps the wizard on this page.
            if (!string.IsNullOrWhiteSpace(ucSolrotiaSourceSelection.ZipPath))
            {
                var installationHelper = new InstallationHelper();
                if (!installationHelper.CheckZipCertificate(ucSolrotiaSourceSelection.ZipPath))
                {
                    if (MessageHelper.Confirmation(ParentForm, MsgResources.TheDigitalSignatureCouldNotBeVerifiedDoYouWantToContinue, System.Windows.Forms.MessageBoxIcon.Warning) != System.Windows.Forms.DialogResult.Yes)
                    {
                        return false;
                    }
                }
            }
            // GetUpgradeVersion reads the path and release type from parameters, which this page
            // fills in UpdateParameters, not straight from the selector.
            parameters.UpgradeVersion = GetUpgradeVersion();

            if (IsDowngrade(parameters.UpgradeVersion))
            {
                // The downgrade question is asked only when the parent is an FrmServerUpdate; with
                // any other parent a detected downgrade goes ahead without a prompt.
                var updateForm = ParentForm as Form.FrmServerUpdate;
                if (updateForm != null && MessageHelper.Confirmation(ParentForm, string.Format(MsgResources.YouAreDowngradingFromXToYDoYouWantToProceed, updateForm.InstanceSummary.Version, parameters.UpgradeVersion), System.Windows.Forms.MessageBoxIcon.Warning) != System.Windows.Forms.DialogResult.Yes)
                {
                    return false;
                }
            }

            // The using declaration closes the wait form when the method exits, after the command
            // has run or has thrown.
            using var waitFormHelper = WaitFormHelper.ShowWaitForm(MsgResources.LoadingPreInstallInformation);

            // The result of the pre-install command, run as a console action with a logger tied to
            // the parent form, becomes the page's answer to whether Next is allowed.
            return new PreInstallCheckCommand(new PreInstallCheckArguments() { InstallationZipPath = ucSolrotiaSourceSelection.ZipPath, SOLROTIAPath = parameters.SOLROTIAPath, ReleaseType = ucSolrotiaSourceSelection.ReleaseType.ToString() ,InstanceType = parameters.InstanceType},
                ParentForm).ToConsoleAction(LogManager.GetLogger(new MessageLogger(ParentForm))).Execute();
        }

        private string GetUpgradeVersion()
        {
            return VersionHelper.GetVersion(parameters.UpgradeZipPath, parameters.ReleaseType);
        }

        /// <summary>
        /// Any exception, such as a parent that is not an FrmServerUpdate or a version string that
        /// Version.TryParse rejects, is caught and treated as no downgrade.
        /// </summary>
        private bool IsDowngrade(string upgradeVersion)
        {
            try
            {
                var currentVersion = ParseVersion(((Form.FrmServerUpdate)ParentForm).InstanceSummary.Version);
                var requestedVersion = ParseVersion(upgradeVersion);

                // Example: current 2.1.0 against requested 2.0.5 gives true. Current 2.0.0 against
                // requested 2.0 also gives true, because an unset build part counts as -1.
                return currentVersion > requestedVersion;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// A failed parse is turned into an exception so that the catch in IsDowngrade deals with
        /// it.
        /// </summary>
        private Version ParseVersion(string versionString)
        {
            if (Version.TryParse(versionString, out var version))
            {
                return version;
            }

            throw new ArgumentException($"Invalid version string: {versionString}");
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) { components.Dispose(); }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            FilesInformationGroup = new GroupControl();
            openFileDialog = new System.Windows.Forms.OpenFileDialog();
            tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            lblSource = new Controls.LineLabelControl();
            ucSolrotiaSourceSelection = new UCSolrotiaSourceSelection();
            ((ISupportInitialize)FilesInformationGroup).BeginInit();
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
            FilesInformationGroup.Margin = new System.Windows.Forms.Padding(0);
            FilesInformationGroup.Name = "FilesInformationGroup";
            FilesInformationGroup.ShowCaption = false;
            FilesInformationGroup.Size = new System.Drawing.Size(553, 371);
            FilesInformationGroup.TabIndex = 127;
            FilesInformationGroup.Text = "Files information";
            // 
            // tableLayoutPanel1
            // 
            tableLayoutPanel1.ColumnCount = 1;
            tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 533F));
            tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            tableLayoutPanel1.Controls.Add(lblSource, 0, 0);
            tableLayoutPanel1.Controls.Add(ucSolrotiaSourceSelection, 0, 1);
            tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            tableLayoutPanel1.Padding = new System.Windows.Forms.Padding(10);
            tableLayoutPanel1.RowCount = 2;
            tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            tableLayoutPanel1.Size = new System.Drawing.Size(553, 371);
            tableLayoutPanel1.TabIndex = 129;
            // 
            // lblSource
            // 
            lblSource.AutoSizeMode = LabelAutoSizeMode.Vertical;
            lblSource.Dock = System.Windows.Forms.DockStyle.Top;
            lblSource.LineVisible = true;
            lblSource.Location = new System.Drawing.Point(13, 13);
            lblSource.Name = "lblSource";
            lblSource.Size = new System.Drawing.Size(527, 19);
            lblSource.TabIndex = 130;
            lblSource.Text = "Source";
            // 
            // ucSolrotiaSourceSelection
            // 
            ucSolrotiaSourceSelection.Dock = System.Windows.Forms.DockStyle.Fill;
            ucSolrotiaSourceSelection.Location = new System.Drawing.Point(13, 38);
            ucSolrotiaSourceSelection.Name = "ucSolrotiaSourceSelection";
            ucSolrotiaSourceSelection.ReleaseType = ReleaseType.stable;
            ucSolrotiaSourceSelection.ShowReleaseType = true;
            ucSolrotiaSourceSelection.Size = new System.Drawing.Size(527, 320);
            ucSolrotiaSourceSelection.TabIndex = 131;
            ucSolrotiaSourceSelection.ZipPath = null;
            // 
            // UCFileInformationServerUpdate
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(FilesInformationGroup);
            Name = "UCFileInformationServerUpdate";
            Size = new System.Drawing.Size(553, 371);
            ((ISupportInitialize)FilesInformationGroup).EndInit();
            FilesInformationGroup.ResumeLayout(false);
            tableLayoutPanel1.ResumeLayout(false);
            tableLayoutPanel1.PerformLayout();
            ResumeLayout(false);
        }

        private IContainer components;
        private GroupControl FilesInformationGroup;
        private System.Windows.Forms.OpenFileDialog openFileDialog;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private Controls.LineLabelControl lblSource;
        private UCSolrotiaSourceSelection ucSolrotiaSourceSelection;
    }
}
