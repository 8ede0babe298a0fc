/*
 * Dialog shown after a support package has been written, telling the user the output path. Besides
 * the renamed Close button it adds two buttons: one opens Explorer with the file selected, the
 * other opens a mailto link through the shell. Enter triggers the mail button.
 */
using DevExpress.XtraEditors;
using SOLROTIA.Console.UI.Form.Base;
using Daldevel.RemoteDesktopManager.Properties;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows.Forms;

namespace SOLROTIA.Console.UI.Form
{
    public class FrmSupportPackageResult : FrmBaseDialog
    {
        private readonly string outputPath;

        public FrmSupportPackageResult(string outputPath)
        {
            this.outputPath = outputPath;
            // lblMessage is created in InitializeComponent, so this line depends on
            // OnInitializingComponent having run before the constructor body.
            this.lblMessage.Text = string.Format(MsgResources.SupportPackageSuccessfullyCreatedAtX, this.outputPath);
        }

        protected override void OnInitializingComponent()
        {
            base.OnInitializingComponent();
            this.InitializeComponent();

            this.Text = UIResources.lblSuccess;
            this.HeaderText = UIResources.lblSuccess;

            // The base dialog's cancel button is reused as the Close button, so only its name and
            // caption change.
            this.butCancel.Name = "butClose";
            this.CancelButtonCaption = UIResources.lblClose;
            // Both new buttons take the Cancel button's height as their fixed height, so all
            // buttons in the panel line up.
            var height = this.butCancel.Size.Height;

            SimpleButton butOpenFolder = new SimpleButton
            {
                Name = "butOpenFolder",
                Text = UIResources.lblOpenFolder,
                AutoSize = true,
                Margin = new Padding { Left = 10, Right = 3, Bottom = 3, Top = 3 },
                Padding = new Padding { Left = 25, Right = 25, Bottom = 0, Top = 0 },
                TabIndex = 2
            };
            butOpenFolder.MinimumSize = new System.Drawing.Size(75, height);
            butOpenFolder.MaximumSize = new System.Drawing.Size(0, height);
            butOpenFolder.Click += ButOpenFolder_Click;
            AddToPanel(butOpenFolder);

            SimpleButton butSendtoSupport = new SimpleButton
            {
                Name = "butSendtoSupport",
                Text = UIResources.lblSendtoSupport,
                AutoSize = true,
                Margin = new Padding { Left = 10, Right = 3, Bottom = 3, Top = 3 },
                Padding = new Padding { Left = 25, Right = 25, Bottom = 0, Top = 0 },
                TabIndex = 1
            };
            butSendtoSupport.MinimumSize = new System.Drawing.Size(75, height);
            butSendtoSupport.MaximumSize = new System.Drawing.Size(0, height);
            butSendtoSupport.Click += ButSendtoSupport_Click;
            this.AcceptButton = butSendtoSupport;
            AddToPanel(butSendtoSupport);
        }

        private void ButOpenFolder_Click(object sender, EventArgs e)
        {
            // The path is quoted so Explorer reads it as one argument even if it contains spaces
            // or commas.
            Process.Start("explorer.exe", $"/select,\"{this.outputPath}\"");
        }

        private void ButSendtoSupport_Click(object sender, EventArgs e)
        {
            // UseShellExecute is required for a mailto URI, which is not an executable and must go
            // to the system's registered mail handler.
            Process.Start(new ProcessStartInfo("mailto:support@vendor.example") { UseShellExecute = true });
        }

        #region Designer

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private IContainer components = null;
        private LabelControl lblMessage;

        private void InitializeComponent()
        {
            this.lblMessage = new DevExpress.XtraEditors.LabelControl();
            this.SuspendLayout();
            //
            // lblMessage
            //
            this.lblMessage.Anchor = ((AnchorStyles)(AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right));
            this.lblMessage.AutoSizeMode = ((DevExpress.XtraEditors.LabelAutoSizeMode)(DevExpress.XtraEditors.LabelAutoSizeMode.Vertical));
            this.lblMessage.Location = new System.Drawing.Point(12, 75);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new System.Drawing.Size(560, 13);
            this.lblMessage.TabIndex = 1;
            this.lblMessage.Tag = "[Value]";
            //
            // FrmSupportPackageResult
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = ((AutoScaleMode)(AutoScaleMode.Font));
            this.ClientSize = new System.Drawing.Size(584, 190);
            this.MinimumSize = new System.Drawing.Size(400, 190);
            this.Controls.Add(this.lblMessage);
            this.Name = "FrmSupportPackageResult";
            this.Text = "Generate Support Package";
            this.Controls.SetChildIndex(this.lblMessage, 0);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
