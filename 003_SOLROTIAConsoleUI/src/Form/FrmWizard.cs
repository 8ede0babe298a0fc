/*
 * Base wizard dialog: subclasses supply the pages through GetNextPage, GetPreviousPage, HasPrev
 * and IsOnLastPage, and the command through GetConsoleCommand. SetActivePage puts a page's control
 * into the content panel, raises PageChanging and then recomputes which navigation buttons are
 * shown and enabled. On the last page, OK runs the command inside ucCliCommand while the buttons
 * are locked; in response-file mode, Save writes the command's response file as JSON instead. The
 * execution mode comes from three radio items in the options menu, and either response-file mode
 * turns off page validation. An OK dialog result is held back until the form closes, so the dialog
 * stays open to show the command output.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using DevExpress.XtraBars;
using DevExpress.XtraEditors;

using SOLROTIA.Console.Common.Business;
using SOLROTIA.Console.UI.Business.Managers;
using SOLROTIA.Console.UI.Form.Base;
using SOLROTIA.Console.UI.Form.Event;
using SOLROTIA.Console.UI.Helper;
using SOLROTIA.Console.UI.Interfaces;
using SOLROTIA.Console.UI.Localization;
using SOLROTIA.Console.UI.Models;
using Daldevel.RemoteDesktopManager.Properties;
using SOLROTIA.Console.UI.UserControls;
using DevExpress.Utils;

namespace SOLROTIA.Console.UI.Form;

public partial class FrmWizard : FrmBaseDialog
{
    #region Private Fields

    private SimpleButton butNext;
    private DropDownButton butOk;
    private SimpleButton butPrevious;
    private SimpleButton butSave;
    /// <summary>
    /// Stays None until RunCommand finishes, then becomes OK whether the command succeeded or
    /// failed; OnFormClosing applies it.
    /// </summary>
    private DialogResult delayedDialogResult;
    private IContainer components = null;
    private DevExpress.XtraBars.BarManager BarManager;
    private DevExpress.XtraBars.BarDockControl barDockControlTop;
    private DevExpress.XtraBars.BarDockControl barDockControlBottom;
    private DevExpress.XtraBars.BarDockControl barDockControlLeft;
    private DevExpress.XtraBars.BarDockControl barDockControlRight;
    private PanelControl panelControlContent;
    private SaveFileDialog SaveFileDialog;
    private UCCliCommand ucCliCommand;
    private BarCheckItem butBuildResponseFileWithPassword;
    private BarCheckItem butBuildResponseFile;
    private BarButtonItem butSaveResponseFileWithPassword;
    private BarButtonItem butSaveResponseFile;
    private PopupMenu popupMenuOptions;
    private PopupMenu popupMenuActions;
    private BarCheckItem butRunCommand;
    private BarHeaderItem gbExecutionMode;
    private PanelControl panelControlLabelEula;
    private HyperlinkLabelControl lblEulaConfirmation;
    private PanelControl panelControlMain;
    #endregion Private Fields

    public event EventHandler BeforeCommandRun;

    public event EventHandler<PageChangingEventArgs> PageChanging;

    #region Public Properties

    /// <summary>
    /// The getter reads only the build item's visibility; the setter shows or hides the build and
    /// save "with password" items together.
    /// </summary>
    public bool AllowResponseFileWithPassword
    {
        get => this.butBuildResponseFileWithPassword.Visibility == BarItemVisibility.Always;
        set
        {
            this.butBuildResponseFileWithPassword.Visibility = value ? BarItemVisibility.Always : BarItemVisibility.Never;
            this.butSaveResponseFileWithPassword.Visibility = value ? BarItemVisibility.Always : BarItemVisibility.Never;
        }
    }

    /// <summary>
    /// True when either response-file mode is checked. This drives SkipValidation and whether OK or
    /// Save is shown.
    /// </summary>
    public bool BuildResponseFile
    {
        get => this.butBuildResponseFileWithPassword.Checked || this.butBuildResponseFile.Checked;
    }

    /// <summary>
    /// Starts true and is set false only when a run fails, so it also stays true if no command was
    /// ever run.
    /// </summary>
    public bool CommandRanSuccessfully { get; set; } = true;

    /// <summary>
    /// If this returns false, RunCommand stops before anything runs. When it is null, the command
    /// runs without asking.
    /// </summary>
    public Func<bool> ConfirmationFunction { get; set; }

    public bool NeedsConfirmation { get; set; }

    public virtual string OperationFailedMessage => MsgResources.OperationFailedSeeLogsForMoreInformation;

    public virtual string OperationSuccessfullMessage => MsgResources.OperationSuccessful;

    /// <summary>
    /// In response-file mode no page is validated, so Next, OK and Save ignore the pages'
    /// CanMoveNext and IsValid results.
    /// </summary>
    public bool SkipValidation
    {
        get => this.BuildResponseFile;
    }

    #endregion Public Properties

    #region Protected Properties

    protected IWizardPage ActivePage { get; private set; }

    protected virtual bool IsUpdate => false;

    protected virtual bool ShowEulaConfirmationLabel => false;

    #endregion Protected Properties

    #region Protected Methods

    /// <summary>
    /// Returns false for a null page unless validation is skipped.
    /// </summary>
    protected virtual bool CanMoveNext(IWizardPage page)
    {
        if (!this.SkipValidation)
        {
            return page?.CanMoveNext() == true;
        }

        return true;
    }

    protected virtual string GetOkButtonCaption()
    {
        return UIResources.lblOk;
    }

    /// <summary>
    /// The command that the wizard runs, or saves as a response file.
    /// </summary>
    protected virtual IConsoleCommand GetConsoleCommand() => null;

    /// <summary>
    /// These defaults describe a single-page wizard with no next or previous page that is always on
    /// its last page.
    /// </summary>
    protected virtual IWizardPage GetNextPage() => null;

    protected virtual IWizardPage GetPreviousPage() => null;

    protected virtual bool HasPrev() => false;

    protected virtual bool IsOnLastPage() => true;

    protected virtual bool IsActivePageValid()
    {
        if (!this.SkipValidation)
        {
            return ActivePage?.IsValid() == true;
        }

        return true;
    }

    /// <summary>
    /// Applies the held-back result after the base closing logic, so the caller sees OK once a
    /// command has run.
    /// </summary>
    protected override void OnFormClosing(FormClosingEventArgs e)
    {
        base.OnFormClosing(e);
        if (this.delayedDialogResult != DialogResult.None)
        {
            this.DialogResult = this.delayedDialogResult;
        }
    }

    protected override void OnInitializingComponent()
    {
        base.OnInitializingComponent();
        this.InitializeComponent();

        // Replaces the designer text. The virtual IsUpdate is read during initialization, so an
        // override must not depend on state set later.
        this.lblEulaConfirmation.Text = this.IsUpdate
            ? UIResources.lblEulaConfirmationOnUpdate
            : UIResources.lblEulaConfirmationOnInstall;

        this.lblEulaConfirmation.Appearance.LinkColor = ThemeManager.ColorBlue;

        this.butPrevious = new SimpleButton
        {
            TabIndex = 1,
            Text = "Previous",
            AutoSize = true,
            Name = "butPrevious",
            MinimumSize = new Size(100, 23),
            Padding = new Padding
            {
                Left = 5,
                Right = 5
            },
        };
        this.butPrevious.Click += this.ButPrevious_Click;

        this.butNext = new SimpleButton
        {
            MinimumSize = new Size(100, 23),
            TabIndex = 2,
            Text = "Next",
            AutoSize = true,
            Name = "butNext",
            Padding = new Padding
            {
                Left = 5,
                Right = 5
            },
        };
        this.butNext.Click += this.ButNext_Click;

        // The drop-down part of OK opens the save-response-file actions.
        this.butOk = new DropDownButton
        {
            Name = "butOk",
            MinimumSize = new Size(100, 23),
            TabIndex = 1,
            DropDownControl = this.popupMenuActions,
        };
        this.butOk.Click += this.ButOk_Click;

        this.butSave = new SimpleButton
        {
            Name = "butSave",
            MinimumSize = new Size(100, 23),
            TabIndex = 1,
            Text = "Save...",
            Visible = false,
        };
        this.butSave.Click += this.ButSave_Click;

        this.butOk.Width = this.butNext.Width;

        // The base form's options button gets the execution-mode menu.
        this.Options = this.popupMenuOptions;

        // Translation updates the captions of every bar item and the OK button.
        this.Translating += this.CustomTranslate;

        this.AddToPanel(this.butOk);
        this.AddToPanel(this.butSave);
        this.AddToPanel(this.butNext);
        this.AddToPanel(this.butPrevious);
    }

    protected virtual void OnPageChanging(PageChangingEventArgs args)
    {
        this.PageChanging?.Invoke(this, args);
    }

    /// <summary>
    /// Called each time the active page is changed
    /// </summary>
    protected virtual void PageChanged(IWizardPage page)
    {
        this.SetBuildResponseFileOnlyAccessibility();
    }

    /// <summary>
    /// Changes the active page
    /// </summary>
    /// <param name="page">Page to activate.</param>
    protected void SetActivePage(IWizardPage page)
    {
        // Show the new page
        this.panelControlContent.SuspendLayout();
        this.panelControlContent.Controls.Clear();
        if (page != null)
        {
            this.panelControlContent.Controls.Add(page.Control);
            this.panelControlContent.ResumeLayout();

            page.Control.Dock = DockStyle.Fill;

            // Lets parameter edits inside the page re-evaluate the buttons straight away. A null
            // page clears the header instead.
            page.ParametersChanged = this.SetNavigationButtonAccessibility;
            HeaderText = page.Description;
            HeaderLogo = page.Image;
        }
        else
        {
            HeaderText = null;
            HeaderLogo = null;
        }

        // Raised after the new control is shown but before ActivePage changes, so handlers still
        // see the old page as CurrentPage.
        this.OnPageChanging(new PageChangingEventArgs
        {
            CurrentPage = this.ActivePage,
            NextPage = page,
        });

        this.ActivePage = page;
        this.panelControlContent.ResumeLayout();

        this.PageChanged(this.ActivePage);

        // The EULA notice appears only when a subclass opts in and the wizard is on its last page.
        this.panelControlLabelEula.Visible = this.ShowEulaConfirmationLabel && this.IsOnLastPage();

        this.SetNavigationButtonAccessibility();
    }

    /// <summary>
    /// Example: last page, valid, run mode gives Next hidden, OK visible and enabled. The same page
    /// in response-file mode hides OK but still computes its Enabled state, because Save copies it.
    /// Save's visibility is set in MnuOptions_CheckedChanged.
    /// </summary>
    protected void SetNavigationButtonAccessibility()
    {
        var hasPage = ActivePage != null;
        var isLastPage = this.IsOnLastPage();
        var isValid = this.IsActivePageValid();

        this.butNext.Enabled = hasPage && !isLastPage && isValid;
        this.butNext.Visible = hasPage && !isLastPage;
        this.butOk.Visible = hasPage && isLastPage && !this.BuildResponseFile;
        this.butOk.Enabled = hasPage && isLastPage && isValid;
        this.butSave.Enabled = this.butOk.Enabled;

        this.butPrevious.Enabled = this.HasPrev();
    }

    private void ButNext_Click(object sender, EventArgs e)
    {
        // The page commits its edited parameters before the move check reads them.
        this.ActivePage?.ExecuteUpdateParametersOnFormConfirmationByUser();
        this.MoveNext();
    }

    private void ButOk_Click(object sender, EventArgs e)
    {
        // The page commits its parameters first, then decides whether the command may run.
        this.ActivePage.ExecuteUpdateParametersOnFormConfirmationByUser();
        if (this.ActivePage.CanRunCommand())
        {
            this.RunCommand();
        }
    }

    private void ButPrevious_Click(object sender, EventArgs e)
    {
        this.MovePrev();
    }

    private void ButSaveResponseFileWithPassword_Click(object sender, ItemClickEventArgs e)
    {
        this.SaveResponseFile(true);
    }

    private void ButSaveResponseFile_Click(object sender, ItemClickEventArgs e)
    {
        this.SaveResponseFile(false);
    }

    private void ButSave_Click(object sender, EventArgs e)
    {
        // Save follows the current mode: passwords are included only when "with password" mode is
        // checked.
        this.SaveResponseFile(this.butBuildResponseFileWithPassword.Checked);
    }

    private void CustomTranslate(object sender, TranslatingArgs e)
    {
        this.TranslateMenuOptions(e);
        this.butOk.Text = this.GetOkButtonCaption();
    }

    private void lblEulaConfirmationOnInstall_HyperlinkClick(object sender, HyperlinkClickEventArgs e)
    {
        this.lblEulaConfirmation.LinkVisited = true;
        EulaManager.OpenEulaLink(OptionManager.Options.CurrentLanguage);
    }

    /// <summary>
    /// Shared by all three radio items. It fires on both check and uncheck, and only the item that
    /// becomes checked clears the other two, leaving one mode selected.
    /// </summary>
    private void MnuOptions_CheckedChanged(object sender, ItemClickEventArgs e)
    {
        if (e.Item == this.butBuildResponseFile && this.butBuildResponseFile.Checked)
        {
            this.butBuildResponseFileWithPassword.Checked = false;
            this.butRunCommand.Checked = false;
        }

        if (e.Item == this.butBuildResponseFileWithPassword && this.butBuildResponseFileWithPassword.Checked)
        {
            this.butBuildResponseFile.Checked = false;
            this.butRunCommand.Checked = false;
        }

        if (e.Item == this.butRunCommand && this.butRunCommand.Checked)
        {
            this.butBuildResponseFile.Checked = false;
            this.butBuildResponseFileWithPassword.Checked = false;
        }

        this.flowLayoutPanel.SuspendLayout();
        // OK and Save swap visibility with the mode, and then enabled states are recomputed.
        this.butOk.Visible = !this.BuildResponseFile;
        this.butSave.Visible = this.BuildResponseFile;
        this.SetNavigationButtonAccessibility();
        this.flowLayoutPanel.ResumeLayout();
    }

    private void MoveNext()
    {
        if (this.CanMoveNext(this.ActivePage))
        {
            this.SetActivePage(this.GetNextPage());
        }
    }

    private void MovePrev()
    {
        this.SetActivePage(this.GetPreviousPage());
    }

    /// <summary>
    /// The command runs synchronously here: its bool result picks the message shown.
    /// </summary>
    private void RunCommand()
    {
        if (this.ConfirmationFunction?.Invoke() == false)
        {
            return;
        }

        this.BeforeCommandRun?.Invoke(this, EventArgs.Empty);

        // Show panel that indicate command is running
        this.panelControlContent.Controls.Add(this.ucCliCommand);
        this.ucCliCommand.Dock = DockStyle.Fill;
        this.ucCliCommand.BringToFront();
        this.ucCliCommand.Visible = true;

        // Disable buttons while command is running
        this.butNext.Enabled = false;
        this.butPrevious.Enabled = false;
        this.butOk.Enabled = false;
        this.butSave.Enabled = false;
        this.butCancel.Enabled = false;
        this.butOptions.Enabled = false;

        // Save and Cancel are turned back on and Cancel is relabelled Close. Next, Previous and OK
        // stay disabled, so the command cannot be run twice from this dialog.
        var command = this.GetConsoleCommand();
        if (this.ucCliCommand.Run(command))
        {
            MessageHelper.Information(this, this.OperationSuccessfullMessage);
        }
        else
        {
            CommandRanSuccessfully = false;
            MessageHelper.Error(this, this.OperationFailedMessage, smartTextWrap: false);
        }

        // Leave buttons in the correct state
        this.butSave.Enabled = true;
        this.butCancel.Enabled = true;
        this.SetBuildResponseFileOnlyAccessibility();
        this.butCancel.Text = UIResources.lblClose;

        // Set whether the run succeeded or not.
        this.delayedDialogResult = DialogResult.OK;
    }

    /// <summary>
    /// The default file name comes from the command name with spaces changed to underscores, for
    /// example "Create Database" becomes "Create_Database.json". If the dialog is cancelled,
    /// nothing is written. Any exception, including a write failure, is shown as an error and not
    /// rethrown.
    /// </summary>
    private void SaveResponseFile(bool inclueSensitiveInformation)
    {
        try
        {
            var command = this.GetConsoleCommand();
            this.SaveFileDialog.FileName = command.CommandName.Replace(' ', '_') + ".json";
            this.SaveFileDialog.DefaultExt = "json";
            if (this.SaveFileDialog.ShowDialog(this) == DialogResult.OK)
            {
                var response = command.GetResponseFile(inclueSensitiveInformation);
                File.WriteAllText(this.SaveFileDialog.FileName, response);
            }
        }
        catch (Exception exception)
        {
            MessageHelper.Error(this, MsgResources.CannotSaveTheResponseFile + Environment.NewLine + exception.Message, smartTextWrap: false);
        }
    }

    /// <summary>
    /// Example: in response-file mode on the second page, HasPrev is true, so Run Command is
    /// disabled. On the first page, or in run mode, it stays enabled.
    /// </summary>
    private void SetBuildResponseFileOnlyAccessibility()
    {
        this.butRunCommand.Enabled = !this.BuildResponseFile || !this.HasPrev();
    }

    /// <summary>
    /// Each bar item is looked up by its Name. A missing or blank translation is reported and the
    /// designer caption is kept.
    /// </summary>
    private void TranslateMenuOptions(TranslatingArgs e)
    {
        foreach (BarItem item in this.BarManager.Items)
        {
            var translation = e.GetTranslationText(item.Name);
            if (string.IsNullOrWhiteSpace(translation))
            {
                this.AddTranslationErrorItem(item.Name, item.Caption);
            }
            else
            {
                item.Caption = translation;
            }
        }
    }

    #endregion Protected Methods

    #region Private Methods

    /// <summary>
    /// Disposes the container that owns the BarManager and both popup menus.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing && (this.components != null))
        {
            this.components.Dispose();
        }

        base.Dispose(disposing);
    }

    /// <summary>
    /// The three execution-mode items share radio group 1, and Run Command starts checked, so the
    /// wizard opens in run mode with validation on.
    /// </summary>
    private void InitializeComponent()
    {
            this.components = new System.ComponentModel.Container();
            this.BarManager = new DevExpress.XtraBars.BarManager(this.components);
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.butBuildResponseFileWithPassword = new DevExpress.XtraBars.BarCheckItem();
            this.butBuildResponseFile = new DevExpress.XtraBars.BarCheckItem();
            this.butSaveResponseFileWithPassword = new DevExpress.XtraBars.BarButtonItem();
            this.butSaveResponseFile = new DevExpress.XtraBars.BarButtonItem();
            this.butRunCommand = new DevExpress.XtraBars.BarCheckItem();
            this.gbExecutionMode = new DevExpress.XtraBars.BarHeaderItem();
            this.panelControlContent = new DevExpress.XtraEditors.PanelControl();
            this.panelControlLabelEula = new DevExpress.XtraEditors.PanelControl();
            this.lblEulaConfirmation = new DevExpress.XtraEditors.HyperlinkLabelControl();
            this.ucCliCommand = new SOLROTIA.Console.UI.UserControls.UCCliCommand();
            this.SaveFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.popupMenuOptions = new DevExpress.XtraBars.PopupMenu(this.components);
            this.popupMenuActions = new DevExpress.XtraBars.PopupMenu(this.components);
            this.panelControlMain = new DevExpress.XtraEditors.PanelControl();
            ((System.ComponentModel.ISupportInitialize)(this.panelControlFooter)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.BarManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControlContent)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControlLabelEula)).BeginInit();
            this.panelControlLabelEula.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenuOptions)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenuActions)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControlMain)).BeginInit();
            this.panelControlMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelControlFooter
            // 
            this.panelControlFooter.Location = new System.Drawing.Point(0, 546);
            this.panelControlFooter.Size = new System.Drawing.Size(627, 33);
            // 
            // butOptions
            // 
            this.butOptions.Size = new System.Drawing.Size(24, 27);
            // 
            // BarManager
            // 
            this.BarManager.DockControls.Add(this.barDockControlTop);
            this.BarManager.DockControls.Add(this.barDockControlBottom);
            this.BarManager.DockControls.Add(this.barDockControlLeft);
            this.BarManager.DockControls.Add(this.barDockControlRight);
            this.BarManager.Form = this;
            this.BarManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.butBuildResponseFileWithPassword,
            this.butBuildResponseFile,
            this.butSaveResponseFileWithPassword,
            this.butSaveResponseFile,
            this.butRunCommand,
            this.gbExecutionMode});
            this.BarManager.MaxItemId = 9;
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
            this.barDockControlTop.Manager = this.BarManager;
            this.barDockControlTop.Size = new System.Drawing.Size(627, 0);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControlBottom.Location = new System.Drawing.Point(0, 579);
            this.barDockControlBottom.Manager = this.BarManager;
            this.barDockControlBottom.Size = new System.Drawing.Size(627, 0);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControlLeft.Location = new System.Drawing.Point(0, 0);
            this.barDockControlLeft.Manager = this.BarManager;
            this.barDockControlLeft.Size = new System.Drawing.Size(0, 579);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControlRight.Location = new System.Drawing.Point(627, 0);
            this.barDockControlRight.Manager = this.BarManager;
            this.barDockControlRight.Size = new System.Drawing.Size(0, 579);
            // 
            // butBuildResponseFileWithPassword
            // 
            this.butBuildResponseFileWithPassword.Caption = "Build Response File With Passwords";
            this.butBuildResponseFileWithPassword.CheckStyle = DevExpress.XtraBars.BarCheckStyles.Radio;
            this.butBuildResponseFileWithPassword.GroupIndex = 1;
            this.butBuildResponseFileWithPassword.Id = 2;
            this.butBuildResponseFileWithPassword.Name = "butBuildResponseFileWithPassword";
            this.butBuildResponseFileWithPassword.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.MnuOptions_CheckedChanged);
            // 
            // butBuildResponseFile
            // 
            this.butBuildResponseFile.Caption = "Build Response File";
            this.butBuildResponseFile.CheckStyle = DevExpress.XtraBars.BarCheckStyles.Radio;
            this.butBuildResponseFile.GroupIndex = 1;
            this.butBuildResponseFile.Id = 3;
            this.butBuildResponseFile.Name = "butBuildResponseFile";
            this.butBuildResponseFile.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.MnuOptions_CheckedChanged);
            // 
            // butSaveResponseFileWithPassword
            // 
            this.butSaveResponseFileWithPassword.Caption = "Save Response File With Passwords";
            this.butSaveResponseFileWithPassword.Id = 7;
            this.butSaveResponseFileWithPassword.Name = "butSaveResponseFileWithPassword";
            this.butSaveResponseFileWithPassword.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ButSaveResponseFileWithPassword_Click);
            // 
            // butSaveResponseFile
            // 
            this.butSaveResponseFile.Caption = "Save Response File";
            this.butSaveResponseFile.Id = 8;
            this.butSaveResponseFile.Name = "butSaveResponseFile";
            this.butSaveResponseFile.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ButSaveResponseFile_Click);
            // 
            // butRunCommand
            // 
            this.butRunCommand.BindableChecked = true;
            this.butRunCommand.Caption = "Run Command";
            this.butRunCommand.Checked = true;
            this.butRunCommand.CheckStyle = DevExpress.XtraBars.BarCheckStyles.Radio;
            this.butRunCommand.GroupIndex = 1;
            this.butRunCommand.Id = 5;
            this.butRunCommand.Name = "butRunCommand";
            this.butRunCommand.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.MnuOptions_CheckedChanged);
            // 
            // gbExecutionMode
            // 
            this.gbExecutionMode.Caption = "Execution Mode";
            this.gbExecutionMode.Id = 6;
            this.gbExecutionMode.Name = "gbExecutionMode";
            // 
            // panelControlContent
            // 
            this.panelControlContent.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControlContent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelControlContent.Location = new System.Drawing.Point(12, 12);
            this.panelControlContent.Name = "panelControlContent";
            this.panelControlContent.Size = new System.Drawing.Size(603, 439);
            this.panelControlContent.TabIndex = 7;
            // 
            // panelControlLabelEula
            // 
            this.panelControlLabelEula.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControlLabelEula.Controls.Add(this.lblEulaConfirmation);
            this.panelControlLabelEula.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelControlLabelEula.Location = new System.Drawing.Point(12, 451);
            this.panelControlLabelEula.Name = "panelControlLabelEula";
            this.panelControlLabelEula.Size = new System.Drawing.Size(603, 40);
            this.panelControlLabelEula.TabIndex = 0;
            // 
            // lblEulaConfirmation
            // 
            this.lblEulaConfirmation.Appearance.Options.UseTextOptions = true;
            this.lblEulaConfirmation.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.lblEulaConfirmation.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.lblEulaConfirmation.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.lblEulaConfirmation.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.lblEulaConfirmation.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblEulaConfirmation.Location = new System.Drawing.Point(0, 0);
            this.lblEulaConfirmation.Name = "lblEulaConfirmation";
            this.lblEulaConfirmation.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.lblEulaConfirmation.Size = new System.Drawing.Size(603, 40);
            this.lblEulaConfirmation.TabIndex = 0;
            this.lblEulaConfirmation.Tag = "[Value]";
            this.lblEulaConfirmation.Text = "By clicking on \"Install\", you confirm that you\'ve read and accepted our <href=\"\"" +
    ">Software License Agreement</href>\r\n";
            this.lblEulaConfirmation.HyperlinkClick += new DevExpress.Utils.HyperlinkClickEventHandler(this.lblEulaConfirmationOnInstall_HyperlinkClick);
            // 
            // ucCliCommand
            // 
            this.ucCliCommand.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ucCliCommand.Location = new System.Drawing.Point(0, 53);
            this.ucCliCommand.Name = "ucCliCommand";
            this.ucCliCommand.Size = new System.Drawing.Size(627, 526);
            this.ucCliCommand.TabIndex = 0;
            this.ucCliCommand.Visible = false;
            // 
            // popupMenuOptions
            // 
            this.popupMenuOptions.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.gbExecutionMode),
            new DevExpress.XtraBars.LinkPersistInfo(this.butRunCommand),
            new DevExpress.XtraBars.LinkPersistInfo(this.butBuildResponseFile),
            new DevExpress.XtraBars.LinkPersistInfo(this.butBuildResponseFileWithPassword)});
            this.popupMenuOptions.Manager = this.BarManager;
            this.popupMenuOptions.Name = "popupMenuOptions";
            // 
            // popupMenuActions
            // 
            this.popupMenuActions.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.butSaveResponseFile),
            new DevExpress.XtraBars.LinkPersistInfo(this.butSaveResponseFileWithPassword)});
            this.popupMenuActions.Manager = this.BarManager;
            this.popupMenuActions.Name = "popupMenuActions";
            // 
            // panelControlMain
            // 
            this.panelControlMain.Controls.Add(this.panelControlContent);
            this.panelControlMain.Controls.Add(this.panelControlLabelEula);
            this.panelControlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelControlMain.Location = new System.Drawing.Point(0, 53);
            this.panelControlMain.Name = "panelControlMain";
            this.panelControlMain.Padding = new System.Windows.Forms.Padding(10, 10, 10, 0);
            this.panelControlMain.Size = new System.Drawing.Size(627, 493);
            this.panelControlMain.TabIndex = 12;
            // 
            // FrmWizard
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(627, 579);
            this.Controls.Add(this.panelControlMain);
            this.Controls.Add(this.ucCliCommand);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "FrmWizard";
            this.Text = "FrmWizard";
            this.Controls.SetChildIndex(this.barDockControlTop, 0);
            this.Controls.SetChildIndex(this.barDockControlBottom, 0);
            this.Controls.SetChildIndex(this.barDockControlRight, 0);
            this.Controls.SetChildIndex(this.barDockControlLeft, 0);
            this.Controls.SetChildIndex(this.ucCliCommand, 0);
            this.Controls.SetChildIndex(this.panelControlFooter, 0);
            this.Controls.SetChildIndex(this.panelControlMain, 0);
            ((System.ComponentModel.ISupportInitialize)(this.panelControlFooter)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.BarManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControlContent)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControlLabelEula)).EndInit();
            this.panelControlLabelEula.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.popupMenuOptions)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenuActions)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControlMain)).EndInit();
            this.panelControlMain.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

    }

    #endregion
}
