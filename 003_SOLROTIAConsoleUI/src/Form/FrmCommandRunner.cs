/*
 * Shows the window, runs one console command through the embedded CLI control, and returns an exit
 * code with the captured output. Run disables Close while the command runs. It then completes a
 * TaskCompletionSource at once, or from a handler it adds to the Close button. The designer-wired
 * ButClose_Click closes the form on that same click.
 */
using DevExpress.XtraEditors;
using SOLROTIA.Console.UI.Form.Base;
using SOLROTIA.Console.UI.Helper;
using SOLROTIA.Console.UI.Models;
using SOLROTIA.Console.UI.UserControls;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace SOLROTIA.Console.UI.Form
{
    public class FrmCommandRunner : FrmBase
    {
        private IContainer components;
        private UCCliCommand ucCliCommand;
        private PanelControl panelControl1;
        private SimpleButton butClose;

        public async Task<(int Result, string Message)> Run(IConsoleCommand command, bool closeOnSuccess)
        {
            Show();

            // The awaited task finishes only once a result is set: 0 on success, 1 on failure, -1
            // on exception. Until the user clicks Close, Run does not return.
            var task = new TaskCompletionSource<(int Result, string Message)>();
            butClose.Enabled = false;
            try
            {
                var success = ucCliCommand.Run(command);
                butClose.Enabled = true;
                if (success)
                {
                    if (closeOnSuccess)
                    {
                        Close();
                        task.SetResult((0, ucCliCommand.Output));
                    }
                    else
                    {
                        // This handler runs alongside ButClose_Click, so one click both closes the
                        // form and completes the task with the output.
                        butClose.Click += (sender, e) => { task.SetResult((0, ucCliCommand.Output)); };
                    }
                }
                else
                {
                    butClose.Click += (sender, e) => { task.SetResult((1, ucCliCommand.Output)); };
                }
            }
            catch (Exception ex)
            {
                global::SOLROTIA.Console.Common.Business.Manager.LogManager.GetLogger().LogError(ex);
                MessageHelper.Error(this, ex.Message);
                butClose.Enabled = true;
                // On an exception the error is logged and shown, and the result is set at once, so
                // the caller does not wait for a click.
                task.SetResult((-1, ex.Message));
            }

            return await task.Task;
        }


        protected override void OnInitializingComponent()
        {
            base.OnInitializingComponent();

            InitializeComponent();
        }

        private void ButClose_Click(object sender, EventArgs e)
        {
            Close();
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
        /// The output control fills the area above a 48-pixel bottom panel. ControlBox is off, so
        /// the title bar has no close box and the Close button is the way to dismiss.
        /// </summary>
        private void InitializeComponent()
        {
            panelControl1 = new PanelControl();
            butClose = new SimpleButton();
            ucCliCommand = new UCCliCommand();
            ((ISupportInitialize)panelControl1).BeginInit();
            panelControl1.SuspendLayout();
            SuspendLayout();
            // 
            // panelControl1
            // 
            panelControl1.Controls.Add(butClose);
            panelControl1.Dock = DockStyle.Bottom;
            panelControl1.Location = new Point(0, 344);
            panelControl1.Name = "panelControl1";
            panelControl1.Size = new Size(594, 48);
            panelControl1.TabIndex = 1;
            // 
            // butClose
            // 
            butClose.Location = new Point(465, 13);
            butClose.Name = "butClose";
            butClose.Size = new Size(75, 23);
            butClose.TabIndex = 0;
            butClose.Text = "Close";
            butClose.Click += ButClose_Click;
            // 
            // ucCliCommand
            // 
            ucCliCommand.Dock = DockStyle.Fill;
            ucCliCommand.Location = new Point(0, 0);
            ucCliCommand.Name = "ucCliCommand";
            ucCliCommand.Size = new Size(594, 344);
            ucCliCommand.TabIndex = 0;
            // 
            // FrmCommandRunner
            // 
            Appearance.Options.UseFont = true;
            AutoScaleDimensions = new SizeF(7f, 15f);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(594, 392);
            ControlBox = false;
            Controls.Add(ucCliCommand);
            Controls.Add(panelControl1);
            Font = new Font("Segoe UI", 9f);
            MaximizeBox = false;
            MinimizeBox = false;
            MinimumSize = new Size(596, 424);
            Name = "FrmCommandRunner";
            StartPosition = FormStartPosition.CenterParent;
            Text = "Command Output";
            ((ISupportInitialize)panelControl1).EndInit();
            panelControl1.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
