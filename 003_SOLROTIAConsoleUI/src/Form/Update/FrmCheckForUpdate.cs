/*
 * Shows a dialog that compares the running version with the version chosen for a release type,
 * lets the user pick an update action, and says whether an update is needed. The second
 * constructor stores the offered versions, sets the target and fills the release-type combo.
 * Changing that combo resets the target to the first version of the chosen type and saves the type
 * as the auto-update option, showing a badge for two seconds. SetTargetVersion recomputes
 * needUpdate and, from it, switches the buttons, the action combo and the message. On OK the
 * chosen action is copied into UpdateAction.
 */
using DevExpress.Utils.Tooltip;
using DevExpress.Utils.VisualEffects;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using SOLROTIA.Console.Common.Business;
using SOLROTIA.Console.Common.Business.Helper;
using SOLROTIA.Console.Common.Business.Manager;
using SOLROTIA.Console.Common.Business.Options;
using SOLROTIA.Console.Common.Business.Update;
using SOLROTIA.Console.UI.Business.Managers;
using SOLROTIA.Console.UI.Form.Base;
using SOLROTIA.Console.UI.Helper;
using SOLROTIA.Console.UI.UserControls;
using Daldevel.RemoteDesktopManager.Managers;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using RemoteDesktopManager = Daldevel.RemoteDesktopManager;

namespace SOLROTIA.Console.UI.Form.Update
{
    public class FrmCheckForUpdate : FrmBaseOkDialog
    {
        /// <summary>
        /// Versions supplied by the caller; searched by release type whenever the release-type
        /// combo changes.
        /// </summary>
        private readonly ConsoleProductVersion[] availableVersions;
        /// <summary>
        /// Recomputed by each SetTargetVersion call and read when the form is shown to decide
        /// whether to pop the up-to-date message.
        /// </summary>
        private bool needUpdate;
        private IContainer components;
        private TableLayoutPanel tlpMain;
        private ComboBoxEdit cbxUpdateOption;
        private LabelControl lblLatestVersion;
        private HyperlinkLabelControl lblLatestVersionLink;
        private LabelControl lblCurrentVersion;
        private LabelControl lblCurrentVersionValue;
        private LabelControl lblReleaseType;
        private ComboBoxEdit cbxReleaseTypes;
        private LabelControl lblMessage;
        private AdornerUIManager adornerUIManager;
        private Badge OptionSavedBadge;
        private UCReleaseNotes ucReleaseNotes;
        /// <summary>
        /// Can be null when no offered version matches the selected release type.
        /// </summary>
        public ConsoleProductVersion TargetVersion { get; private set; }
        public RemoteDesktopManager.UpdateAction UpdateAction { get; private set; }


        /// <summary>
        /// InitializeUpdateOptions must run before AdjustUpdateOptionWidth, because it moves the
        /// combo into the footer panel and so gives it the Parent the width calculation needs.
        /// </summary>
        public FrmCheckForUpdate()
        {
            HeaderText = RemoteDesktopManager.Properties.UIResources.lblCheckForUpdates;
            HeaderLogo = ImageResourcesHelper.GetDashboardLarge("CheckVersion");

            butCancel.Visible = false;
            CancelButtonCaption = RemoteDesktopManager.Properties.UIResources.lblClose;
            OkClick += ButOk_Click;
            InitializeUpdateOptions();
            AdjustUpdateOptionWidth();
        }


        /// <summary>
        /// this() runs first, so all controls exist before SetTargetVersion touches them; versions
        /// are stored before FillReleaseTypes reads them.
        /// </summary>
        public FrmCheckForUpdate(ConsoleProductVersion targetVersion, ConsoleProductVersion[] availableVersions) : this()
        {
            this.availableVersions = availableVersions;
            SetTargetVersion(targetVersion);
            FillReleaseTypes();
        }

        protected override void OnInitializingComponent()
        {
            base.OnInitializingComponent();
            InitializeComponent();
            // Set after InitializeComponent so the theme colour replaces the designer's plain
            // blue.
            lblLatestVersionLink.Appearance.LinkColor = ThemeManager.ColorBlue;
        }


        private void AdjustUpdateOptionWidth()
        {
            Control parent = cbxUpdateOption.Parent;
            if (parent == null)
            {
                return;
            }

            // Example: padding 5+5 and margin 3+3 give (10+6)*2 = 32, plus a 75-wide cancel button
            // and 3 gives 110, so a 600-wide panel leaves a 490-wide combo.
            int totalSpacing = (((parent.Padding.Left + parent.Padding.Right) + (parent.Margin.Left + parent.Margin.Right)) * 2) + butCancel.Width + 3;
            cbxUpdateOption.Width = parent.ClientSize.Width - totalSpacing;
        }


        private void ButOk_Click(object sender, EventArgs e)
        {
            UpdateAction = cbxUpdateOption.GetValue<RemoteDesktopManager.UpdateAction>();
        }


        /// <summary>
        /// The target and its UI are updated before the await, so the dialog reflects the new type
        /// even while the option is being saved.
        /// </summary>
        private async void CbxAvailableVersions_EditValueChanged(object sender, EventArgs e)
        {
            ReleaseType releaseType = cbxReleaseTypes.GetValue<ReleaseType>();
            SetTargetVersion(availableVersions.FirstOrDefault(v => v.ReleaseType == releaseType));
            await SaveOptions(releaseType);
        }


        private void FillReleaseTypes()
        {
            // One (value, text) item per offered version, in array order; the saved auto-update
            // type is then selected.
            cbxReleaseTypes.FillCombo(availableVersions.Select(v => (v.ReleaseType, v.ReleaseType.GetEnumText())));
            cbxReleaseTypes.SetValue(OptionManager.Options.AutoUpdateReleaseType);
        }


        private void FrmUpdateAvailable_Shown(object sender, EventArgs e)
        {
            lblCurrentVersionValue.Text = AssemblyHelper.AssemblyVersion.ToString();

            if (!needUpdate)
            {
                MessageHelper.Information(this, RemoteDesktopManager.Properties.MsgResources.VersionIsUpToDate);
            }
        }


        private void InitializeUpdateOptions()
        {
            cbxUpdateOption.FillEnumCombo(RemoteDesktopManager.UpdateAction.DoNotUpdate, RemoteDesktopManager.UpdateAction.Ignore);
            // AddToPanel gives the combo the Parent that the SizeChanged hook below relies on.
            AddToPanel(cbxUpdateOption);

            // Adjust width of update option when the panel width changes
            cbxUpdateOption.Parent.SizeChanged += (_, _) => AdjustUpdateOptionWidth();
        }


        private void LblNewVersionLink_HyperlinkClick(object sender, DevExpress.Utils.HyperlinkClickEventArgs e)
        {
            // With no target the installer URL passed on is null.
            BrowserHelper.Open(TrackingManager.CreateUrl(TargetVersion?.InstallerUrl, TrackingManager.CampaignCheckUpdate), new UI.Business.MessageLogger(this));
        }


        private async Task SaveOptions(ReleaseType releaseType)
        {
            Options options = OptionManager.Options;

            // Nothing is saved and no badge is shown when the type is unchanged, such as when the
            // saved value is restored into the combo.
            if (options.AutoUpdateReleaseType == releaseType)
            {
                return;
            }

            options.AutoUpdateReleaseType = releaseType;
            await OptionManager.SaveOptions(options);
           
            OptionSavedBadge.Properties.Text = RemoteDesktopManager.Properties.MsgResources.OptionSaved;
            OptionSavedBadge.Visible = true;

            // The badge stays visible for 2000 ms before its text is cleared and it is hidden.
            await Task.Delay(2000);
            if (OptionSavedBadge.Properties != null)
            {
                OptionSavedBadge.Properties.Text = string.Empty;
            }
            OptionSavedBadge.Visible = false;
        }


        private void SetTargetVersion(ConsoleProductVersion consoleProductVersion)
        {
            // The ! only quiets nullability analysis; a null version is still stored, and the ?.
            // below keep the label and release notes from dereferencing it.
            TargetVersion = consoleProductVersion!;
            lblLatestVersionLink.Text = TargetVersion?.Version.ToString();
            ucReleaseNotes.InitializeBrowser(consoleProductVersion?.ReleaseNotesUrl);

            needUpdate = ConsoleUpdater.IsGreaterThanCurrentVersion(TargetVersion);
            cbxUpdateOption.Enabled = needUpdate;
            // An update shows OK and hides Close; no update does the reverse, so exactly one of
            // the two is visible.
            butOk.Visible = needUpdate;
            butCancel.Visible = !needUpdate;

            SetUpdateMessage();
        }


        private void SetUpdateMessage()
        {
            lblMessage.Text = needUpdate ? RemoteDesktopManager.Properties.MsgResources.ANewVersionIisAvailable : RemoteDesktopManager.Properties.MsgResources.VersionIsUpToDate;
            lblMessage.ForeColor = needUpdate ? ThemeManager.ColorGreen : ThemeManager.FormForeColor;
        }


        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }


        /// <summary>
        /// Builds the layout; cbxUpdateOption is first added to the form here and is later moved
        /// into the footer by AddToPanel, and OptionSavedBadge is attached to cbxReleaseTypes.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            tlpMain = new TableLayoutPanel();
            lblLatestVersion = new LabelControl();
            lblLatestVersionLink = new HyperlinkLabelControl();
            lblCurrentVersion = new LabelControl();
            lblCurrentVersionValue = new LabelControl();
            lblReleaseType = new LabelControl();
            cbxReleaseTypes = new ComboBoxEdit();
            lblMessage = new LabelControl();
            ucReleaseNotes = new UCReleaseNotes();
            cbxUpdateOption = new ComboBoxEdit();
            adornerUIManager = new AdornerUIManager(components);
            OptionSavedBadge = new Badge();
            ((ISupportInitialize)panelControlFooter).BeginInit();
            tlpMain.SuspendLayout();
            ((ISupportInitialize)cbxReleaseTypes.Properties).BeginInit();
            ((ISupportInitialize)cbxUpdateOption.Properties).BeginInit();
            ((ISupportInitialize)adornerUIManager).BeginInit();
            SuspendLayout();

            // panelControlFooter
            panelControlFooter.Location = new Point(0, 433);
            panelControlFooter.Size = new Size(628, 33);

            // butOptions
            butOptions.Size = new Size(24, 27);

            // tlpMain
            tlpMain.ColumnCount = 4;
            tlpMain.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 100F));
            tlpMain.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 100F));
            tlpMain.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 155F));
            tlpMain.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tlpMain.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
            tlpMain.Controls.Add(lblLatestVersion, 0, 1);
            tlpMain.Controls.Add(lblLatestVersionLink, 1, 1);
            tlpMain.Controls.Add(lblCurrentVersion, 0, 0);
            tlpMain.Controls.Add(lblCurrentVersionValue, 1, 0);
            tlpMain.Controls.Add(lblReleaseType, 2, 1);
            tlpMain.Controls.Add(cbxReleaseTypes, 3, 1);
            tlpMain.Controls.Add(lblMessage, 2, 0);
            tlpMain.Controls.Add(ucReleaseNotes, 0, 2);
            tlpMain.Dock = DockStyle.Fill;
            tlpMain.Location = new Point(0, 53);
            tlpMain.Name = "tlpMain";
            tlpMain.Padding = new Padding(5);
            tlpMain.RowCount = 4;
            tlpMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 25F));
            tlpMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 25F));
            tlpMain.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tlpMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            tlpMain.Size = new Size(628, 413);
            tlpMain.TabIndex = 2;

            // lblLatestVersion
            lblLatestVersion.Appearance.Font = new Font("Tahoma", 8.25F, FontStyle.Bold);
            lblLatestVersion.Appearance.Options.UseFont = true;
            lblLatestVersion.Dock = DockStyle.Fill;
            lblLatestVersion.Location = new Point(8, 33);
            lblLatestVersion.Name = "lblLatestVersion";
            lblLatestVersion.Size = new Size(94, 19);
            lblLatestVersion.TabIndex = 0;
            lblLatestVersion.Text = "Latest Version";

            // lblLatestVersionLink
            lblLatestVersionLink.Appearance.LinkColor = Color.Blue;
            lblLatestVersionLink.Appearance.Options.UseLinkColor = true;
            lblLatestVersionLink.Dock = DockStyle.Fill;
            lblLatestVersionLink.Location = new Point(108, 33);
            lblLatestVersionLink.Name = "lblLatestVersionLink";
            lblLatestVersionLink.Size = new Size(94, 19);
            lblLatestVersionLink.TabIndex = 2;
            lblLatestVersionLink.Tag = "[Value]";
            lblLatestVersionLink.Text = "x.x.x.x";
            lblLatestVersionLink.HyperlinkClick += LblNewVersionLink_HyperlinkClick;

            // lblCurrentVersion
            lblCurrentVersion.Appearance.Font = new Font("Tahoma", 8.25F, FontStyle.Bold);
            lblCurrentVersion.Appearance.Options.UseFont = true;
            lblCurrentVersion.AutoSizeMode = LabelAutoSizeMode.None;
            lblCurrentVersion.Dock = DockStyle.Top;
            lblCurrentVersion.Location = new Point(8, 8);
            lblCurrentVersion.Name = "lblCurrentVersion";
            lblCurrentVersion.Size = new Size(94, 13);
            lblCurrentVersion.TabIndex = 3;
            lblCurrentVersion.Text = "Current Version";

            // lblCurrentVersionValue
            lblCurrentVersionValue.Location = new Point(108, 8);
            lblCurrentVersionValue.Name = "lblCurrentVersionValue";
            lblCurrentVersionValue.Size = new Size(36, 13);
            lblCurrentVersionValue.TabIndex = 4;
            lblCurrentVersionValue.Tag = "[Value]";
            lblCurrentVersionValue.Text = "x.x.x.x";

            // lblReleaseType
            lblReleaseType.Appearance.Font = new Font("Tahoma", 8.25F, FontStyle.Bold);
            lblReleaseType.Appearance.Options.UseFont = true;
            lblReleaseType.Dock = DockStyle.Fill;
            lblReleaseType.Location = new Point(208, 33);
            lblReleaseType.Name = "lblReleaseType";
            lblReleaseType.Size = new Size(149, 19);
            lblReleaseType.TabIndex = 6;
            lblReleaseType.Text = "Release Type";

            // cbxReleaseTypes
            cbxReleaseTypes.EditValue = "General Availability";
            cbxReleaseTypes.Location = new Point(363, 33);
            cbxReleaseTypes.Name = "cbxReleaseTypes";
            cbxReleaseTypes.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            cbxReleaseTypes.Properties.TextEditStyle = TextEditStyles.HideTextEditor;
            cbxReleaseTypes.Size = new Size(162, 20);
            cbxReleaseTypes.TabIndex = 7;
            cbxReleaseTypes.EditValueChanged += CbxAvailableVersions_EditValueChanged;

            // lblMessage
            tlpMain.SetColumnSpan(lblMessage, 2);
            lblMessage.Dock = DockStyle.Fill;
            lblMessage.Location = new Point(208, 8);
            lblMessage.Name = "lblMessage";
            lblMessage.Size = new Size(412, 19);
            lblMessage.TabIndex = 8;
            lblMessage.Tag = "[Value]";
            lblMessage.Text = "New Version Available";

            // ucReleaseNotes
            tlpMain.SetColumnSpan(ucReleaseNotes, 4);
            ucReleaseNotes.Dock = DockStyle.Fill;
            ucReleaseNotes.Location = new Point(8, 58);
            ucReleaseNotes.Name = "ucReleaseNotes";
            ucReleaseNotes.Size = new Size(612, 317);
            ucReleaseNotes.TabIndex = 9;

            // cbxUpdateOption
            cbxUpdateOption.Location = new Point(71, 0);
            cbxUpdateOption.MinimumSize = new Size(0, 23);
            cbxUpdateOption.Name = "cbxUpdateOption";
            cbxUpdateOption.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            cbxUpdateOption.Properties.TextEditStyle = TextEditStyles.HideTextEditor;
            cbxUpdateOption.Size = new Size(435, 20);
            cbxUpdateOption.TabIndex = 3;

            // adornerUIManager
            adornerUIManager.BadgeAppearance.BackColor = Color.Transparent;
            adornerUIManager.BadgeAppearance.ForeColor = DevExpress.LookAndFeel.DXSkinColors.ForeColors.Information;
            adornerUIManager.BadgeAppearance.Options.UseBackColor = true;
            adornerUIManager.BadgeAppearance.Options.UseForeColor = true;
            adornerUIManager.BadgeProperties.AllowImage = false;
            adornerUIManager.BadgeProperties.Location = ContentAlignment.MiddleRight;
            adornerUIManager.BadgeProperties.Offset = new Point(40, 0);
            adornerUIManager.Elements.Add(OptionSavedBadge);
            adornerUIManager.Owner = this;

            // OptionSavedBadge
            OptionSavedBadge.Properties.Offset = new Point(60, 0);
            OptionSavedBadge.Properties.Text = "Option Saved";
            OptionSavedBadge.TargetElement = cbxReleaseTypes;
            OptionSavedBadge.Visible = false;

            // FrmCheckForUpdate
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(628, 466);
            Controls.Add(cbxUpdateOption);
            Controls.Add(tlpMain);
            MinimumSize = new Size(630, 498);
            Name = "FrmCheckForUpdate";
            Text = "Check For Update";
            Shown += FrmUpdateAvailable_Shown;
            Controls.SetChildIndex(tlpMain, 0);
            Controls.SetChildIndex(cbxUpdateOption, 0);
            Controls.SetChildIndex(panelControlFooter, 0);
            ((ISupportInitialize)panelControlFooter).EndInit();
            tlpMain.ResumeLayout(false);
            tlpMain.PerformLayout();
            ((ISupportInitialize)cbxReleaseTypes.Properties).EndInit();
            ((ISupportInitialize)cbxUpdateOption.Properties).EndInit();
            ((ISupportInitialize)adornerUIManager).EndInit();
            ResumeLayout(false);
        }
    }
}
