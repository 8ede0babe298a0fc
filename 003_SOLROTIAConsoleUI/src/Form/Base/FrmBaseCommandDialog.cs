/*
 * Runs a console command from a dialog and shows its output in the same window. A subclass
 * supplies the command through GetConsoleCommand and can veto a run through ValidateBeforeCommand.
 * Clicking Ok validates, reveals the embedded command output control, runs the command, then
 * either closes or stays open. The Ok button's drop-down menu can save the command as a JSON
 * response file, with or without sensitive information, and can hold one custom action that a
 * subclass sets up.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using SOLROTIA.Console.UI.Helper;
using SOLROTIA.Console.UI.Models;
using SOLROTIA.Console.UI.UserControls;
using Daldevel.RemoteDesktopManager.Properties;

namespace SOLROTIA.Console.UI.Form.Base
{
    public class FrmBaseCommandDialog : FrmBaseDialog
    {
        private IContainer components;
        private PopupMenu popupMenuActions;
        private BarButtonItem mnuSaveAsResponseFile;
        private BarManager barManager1;
        private BarDockControl barDockControlTop;
        private BarDockControl barDockControlBottom;
        private BarDockControl barDockControlLeft;
        private BarDockControl barDockControlRight;
        private SaveFileDialog saveFileDialogResponseFile;
        protected DropDownButton butOk;
        private DropDownButton dropDownButton1;
        private DropDownButton dropDownButton2;
        private UCCliCommand ucCliCommand;
        private BarButtonItem mnuSaveAsResponseFileWithPassword;
        protected BarButtonItem mnuCustomAction;

        /// <summary>
        /// Defaults to true, so a successful run closes the form unless a subclass turns this off.
        /// </summary>
        public bool CloseWindowOnSuccess { get; set; } = true;
        /// <summary>
        /// Applied only when the form stays open after a run; left unset it is None, which keeps a
        /// modal dialog open so the output stays readable.
        /// </summary>
        public DialogResult CloseDialogResult { get; set; }

        public event EventHandler AfterCommandRun;

        #region Constructor

        public FrmBaseCommandDialog()
        {
        }

        #endregion

        #region Protected methods

        /// <summary>
        /// Ok carries DialogResult.OK, so WinForms would close a modal dialog on click; setting
        /// None on failed validation cancels that close.
        /// </summary>
        protected void ButOk_Click(object sender, EventArgs e)
        {
            if (!ValidateBeforeCommand())
            {
                DialogResult = DialogResult.None;
                return;
            }
           
            ucCliCommand.Dock = DockStyle.Fill;
            ucCliCommand.BringToFront();
            ucCliCommand.Visible = true;
            // Both buttons stay disabled while Run executes, so the user cannot close or rerun
            // mid-command.
            butOk.Enabled = false;
            butCancel.Enabled = false;

            var command = GetConsoleCommand();
            // The base GetConsoleCommand returns null, so a subclass that does not override it
            // closes without running anything.
            if (command == null)
            {
                Close();
                return;
            }

            var success = ucCliCommand.Run(command);
           
            butCancel.Enabled = true;
            butCancel.Text = UIResources.lblClose;
            // Raised after every run, whether it succeeded or failed.
            OnAfterCommandRun(this, EventArgs.Empty);
            if (success && CloseWindowOnSuccess)
            {
                Close();
                return;
            }
            
            DialogResult = CloseDialogResult;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        protected virtual IConsoleCommand GetConsoleCommand()
            => null;

        protected void HideMnuSaveResponseFileButton()
        {
            mnuSaveAsResponseFile.Visibility = BarItemVisibility.Never;
            mnuSaveAsResponseFileWithPassword.Visibility = BarItemVisibility.Never;
        }

        /// <summary>
        /// The base InitializeComponent must run first, because it creates butCancel and
        /// flowLayoutPanel, which are used below.
        /// </summary>
        protected override void OnInitializingComponent()
        {
            base.OnInitializingComponent();
            InitializeComponent();
            
            butOk.Size = butCancel.Size;
            // The flow panel runs right to left, so Ok, added after Cancel, sits to the left of
            // Cancel.
            flowLayoutPanel.Controls.Add(butOk);

            mnuSaveAsResponseFile.Caption = UIResources.lblSaveAsResponseFile + "...";
            mnuSaveAsResponseFileWithPassword.Caption = UIResources.lblSaveAsResponseFileWithPassword + "...";
        }

        protected void ShowMnuCustomActionButton(string caption, ItemClickEventHandler onClick)
        {
            mnuCustomAction.Caption = caption;
            mnuCustomAction.Visibility = BarItemVisibility.Always;
            // Each call adds another handler, so calling this twice makes one click run both
            // handlers.
            mnuCustomAction.ItemClick += onClick;
        }
        
        protected virtual bool ValidateBeforeCommand()
            => true;

        #endregion

        #region Private methods

        private void InitializeComponent()
        {
            components = new Container();
            popupMenuActions = new PopupMenu(components);
            mnuCustomAction = new BarButtonItem();
            mnuSaveAsResponseFile = new BarButtonItem();
            mnuSaveAsResponseFileWithPassword = new BarButtonItem();
            barManager1 = new BarManager(components);
            barDockControlTop = new BarDockControl();
            barDockControlBottom = new BarDockControl();
            barDockControlLeft = new BarDockControl();
            barDockControlRight = new BarDockControl();
            butOk = new DropDownButton();
            saveFileDialogResponseFile = new SaveFileDialog();
            dropDownButton1 = new DropDownButton();
            dropDownButton2 = new DropDownButton();
            ucCliCommand = new UCCliCommand();
            ((ISupportInitialize)panelControlFooter).BeginInit();
            ((ISupportInitialize)popupMenuActions).BeginInit();
            ((ISupportInitialize)barManager1).BeginInit();
            SuspendLayout();
            // 
            // panelControlFooter
            // 
            panelControlFooter.Size = new Size(426, 33);
            // 
            // butOptions
            // 
            butOptions.Size = new Size(24, 27);
            // 
            // popupMenuActions
            // 
            popupMenuActions.LinksPersistInfo.AddRange(new LinkPersistInfo[]
            {
                new LinkPersistInfo(mnuCustomAction),
                new LinkPersistInfo(mnuSaveAsResponseFile),
                new LinkPersistInfo(mnuSaveAsResponseFileWithPassword)
            });
            popupMenuActions.Manager = barManager1;
            popupMenuActions.Name = "popupMenuActions";
            // 
            // mnuCustomAction
            // 
            mnuCustomAction.Caption = "Custom Action";
            mnuCustomAction.Id = 2;
            mnuCustomAction.Name = "mnuCustomAction";
            mnuCustomAction.Visibility = BarItemVisibility.Never;
            mnuCustomAction.VisibleInSearchMenu = false;
            // 
            // mnuSaveAsResponseFile
            // 
            mnuSaveAsResponseFile.Caption = "Save As Response File...";
            mnuSaveAsResponseFile.Id = 2;
            mnuSaveAsResponseFile.Name = "mnuSaveAsResponseFile";
            mnuSaveAsResponseFile.ItemClick += MnuSaveInResponseFile_ItemClick;
            // 
            // mnuSaveAsResponseFileWithPassword
            // 
            mnuSaveAsResponseFileWithPassword.Caption = "Save As Response File With Password...";
            mnuSaveAsResponseFileWithPassword.Id = 5;
            mnuSaveAsResponseFileWithPassword.Name = "mnuSaveAsResponseFileWithPassword";
            mnuSaveAsResponseFileWithPassword.ItemClick += MnuSaveInResponseFile_ItemClick;
            // 
            // barManager1
            // 
            barManager1.DockControls.Add(barDockControlTop);
            barManager1.DockControls.Add(barDockControlBottom);
            barManager1.DockControls.Add(barDockControlLeft);
            barManager1.DockControls.Add(barDockControlRight);
            barManager1.Form = this;
            barManager1.Items.AddRange(new BarItem[]
            {
                mnuCustomAction,
                mnuSaveAsResponseFile,
                mnuSaveAsResponseFileWithPassword
            });
            barManager1.MaxItemId = 6;
            // 
            // barDockControlTop
            // 
            barDockControlTop.CausesValidation = false;
            barDockControlTop.Dock = DockStyle.Top;
            barDockControlTop.Location = new Point(0, 0);
            barDockControlTop.Manager = barManager1;
            barDockControlTop.Size = new Size(426, 0);
            // 
            // barDockControlBottom
            // 
            barDockControlBottom.CausesValidation = false;
            barDockControlBottom.Dock = DockStyle.Bottom;
            barDockControlBottom.Location = new Point(0, 321);
            barDockControlBottom.Manager = barManager1;
            barDockControlBottom.Size = new Size(426, 0);
            // 
            // barDockControlLeft
            // 
            barDockControlLeft.CausesValidation = false;
            barDockControlLeft.Dock = DockStyle.Left;
            barDockControlLeft.Location = new Point(0, 0);
            barDockControlLeft.Manager = barManager1;
            barDockControlLeft.Size = new Size(0, 321);
            // 
            // barDockControlRight
            // 
            barDockControlRight.CausesValidation = false;
            barDockControlRight.Dock = DockStyle.Right;
            barDockControlRight.Location = new Point(426, 0);
            barDockControlRight.Manager = barManager1;
            barDockControlRight.Size = new Size(0, 321);
            // 
            // butOk
            // 
            butOk.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            butOk.DialogResult = DialogResult.OK;
            butOk.DropDownControl = popupMenuActions;
            butOk.Location = new Point(274, 3);
            butOk.MenuManager = barManager1;
            butOk.Name = "butOk";
            butOk.Size = new Size(75, 23);
            butOk.TabIndex = 1;
            butOk.Text = "Ok";
            butOk.Click += ButOk_Click;
            // 
            // saveFileDialogResponseFile
            // 
            saveFileDialogResponseFile.DefaultExt = "json";
            saveFileDialogResponseFile.FileName = "ResponseFile.json";
            // 
            // dropDownButton1
            // 
            dropDownButton1.Location = new Point(203, 3);
            dropDownButton1.MenuManager = barManager1;
            dropDownButton1.Name = "dropDownButton1";
            dropDownButton1.Size = new Size(135, 23);
            dropDownButton1.TabIndex = 6;
            dropDownButton1.Text = "dropDownButton1";
            // 
            // dropDownButton2
            // 
            dropDownButton2.Location = new Point(203, 3);
            dropDownButton2.MenuManager = barManager1;
            dropDownButton2.Name = "dropDownButton2";
            dropDownButton2.Size = new Size(135, 23);
            dropDownButton2.TabIndex = 6;
            dropDownButton2.Text = "dropDownButton2";
            // 
            // ucCliCommand
            // 
            ucCliCommand.Dock = DockStyle.Fill;
            ucCliCommand.Location = new Point(0, 53);
            ucCliCommand.Margin = new Padding(4, 3, 4, 3);
            ucCliCommand.Name = "ucCliCommand";
            ucCliCommand.Size = new Size(426, 235);
            ucCliCommand.TabIndex = 6;
            ucCliCommand.Visible = false;
            // 
            // FrmBaseCommandDialog
            // 
            AcceptButton = butOk;
            Appearance.BackColor = Color.FromArgb(240, 240, 240);
            Appearance.Options.UseBackColor = true;
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(426, 321);
            Controls.Add(ucCliCommand);
            Controls.Add(barDockControlLeft);
            Controls.Add(barDockControlRight);
            Controls.Add(barDockControlBottom);
            Controls.Add(barDockControlTop);
            Name = "FrmBaseCommandDialog";
            Text = "FrmBaseCommandDialog";
            Controls.SetChildIndex(barDockControlTop, 0);
            Controls.SetChildIndex(barDockControlBottom, 0);
            Controls.SetChildIndex(barDockControlRight, 0);
            Controls.SetChildIndex(barDockControlLeft, 0);
            Controls.SetChildIndex(panelControlFooter, 0);
            Controls.SetChildIndex(ucCliCommand, 0);
            ((ISupportInitialize)panelControlFooter).EndInit();
            ((ISupportInitialize)popupMenuActions).EndInit();
            ((ISupportInitialize)barManager1).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
        
        /// <summary>
        /// Both save items share this handler; only the "with password" item asks for sensitive
        /// information.
        /// </summary>
        private void MnuSaveInResponseFile_ItemClick(object sender, ItemClickEventArgs e)
            => SaveResponseFile(e.Item == mnuSaveAsResponseFileWithPassword); 

        private void OnAfterCommandRun(object sender, EventArgs e) 
            => AfterCommandRun?.Invoke(sender, e);

        private void SaveResponseFile(bool includeSensitiveInformation)
        {
            try
            {
                string content;
                var command = GetConsoleCommand();
                if (command != null)
                {
                    content = command.GetResponseFile(includeSensitiveInformation);
                }
                else
                {
                    return;
                }

                // The suggested name comes from the command name, for example "Add User" becomes
                // "Add_User.json".
                saveFileDialogResponseFile.FileName = command.CommandName.Replace(' ', '_') + ".json";   
                saveFileDialogResponseFile.DefaultExt = "json";
                if (saveFileDialogResponseFile.ShowDialog(this) == DialogResult.OK)
                {
                    File.WriteAllText(saveFileDialogResponseFile.FileName, content);
                }
            }
            catch (Exception ex)
            {
                // Errors from building the content, showing the dialog or writing the file all end
                // up here as one error message.
                MessageHelper.Error(this, MsgResources.CannotSaveTheResponseFile + Environment.NewLine + ex.Message, false);
            }
        }
        #endregion
    }
}
