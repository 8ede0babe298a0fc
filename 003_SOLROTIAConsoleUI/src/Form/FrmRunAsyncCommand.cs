/*
 * Window that runs one asynchronous console command and streams its log output into a rich text
 * box in colour. Run shows the window, swaps Close for Cancel while the command executes, and
 * passes the command a logger and a cancellation token that the Cancel button signals. Each log
 * call posts a coloured append to the UI thread and pumps messages so text appears while the
 * command runs.
 */
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.XtraBars.Controls;
using DevExpress.XtraEditors;
using DevExpress.XtraLayout.Resizing;
using SOLROTIA.Console.Common.Business.Helper.Log;
using SOLROTIA.Console.Common.Business.Manager;
using SOLROTIA.Console.UI.Business.Managers;
using SOLROTIA.Console.UI.Form.Base;
using SOLROTIA.Console.UI.Models;

namespace SOLROTIA.Console.UI.Form;

public class FrmRunAsyncCommand : FrmBase
{
    private System.ComponentModel.IContainer components = null;
    private SimpleButton butCancel;
    private RichTextBox txtOutput;
    private PanelControl panelControlFooter;
    private FlowLayoutPanel flowLayoutPanel;
    private SimpleButton butClose;

    private CancellationTokenSource CancellationTokenSource { get; set; }

    public FrmRunAsyncCommand()
    {
    }

    /// <summary>
    /// Returns the command's own result, or false when it throws, after writing the exception
    /// message in red. Closing is re-enabled in the finally block whatever the outcome.
    /// </summary>
    internal async Task<bool> Run(IAsyncConsoleCommand command)
    {
        DisableWindowClosing();
        var logger = LogManager.GetLogger(command.Context, new RichTextBoxLogger(this.txtOutput));
        this.CancellationTokenSource = new CancellationTokenSource();

        // Showing before executing creates the window handle that the logger's BeginInvoke calls
        // need.
        Show();

        try
        {
            return await command.Execute(logger, CancellationTokenSource.Token);
        }
        catch (Exception ex)
        {
            logger.LogError(ex);
            return false;
        }
        finally
        {
            EnableWindowClosing();
        }
    }

    protected override void OnInitializingComponent()
    {
        base.OnInitializingComponent();
        this.InitializeComponent();
        this.txtOutput.BackColor = ThemeManager.PanelBackColor;
        this.txtOutput.ForeColor = ThemeManager.ForeColor;
    }

    /// <summary>
    /// Errors are written in red, information in blue and warnings in orange, each followed by a
    /// newline.
    /// </summary>
    private class RichTextBoxLogger : ILogger
    {
        private readonly RichTextBox richTextBox;

        public RichTextBoxLogger(RichTextBox richTextBox)
        {
            this.richTextBox = richTextBox;
        }

        public bool DebugMode { get; set; }

        public void LogError(Exception ex)
        {
            ColorTextRichTextBox(richTextBox, ex.Message + Environment.NewLine, Color.Red);
            // DoEvents lets the queued append run and the box repaint before control returns to
            // the command.
            Application.DoEvents();
        }

        public void LogError(string message)
        {
            ColorTextRichTextBox(richTextBox, message + Environment.NewLine, Color.Red);
            Application.DoEvents();
        }

        public void LogInfo(string message)
        {
            ColorTextRichTextBox(richTextBox, message + Environment.NewLine, Color.FromArgb(16, 110, 190));
            Application.DoEvents();
        }

        public void LogWarning(string message)
        {
            ColorTextRichTextBox(richTextBox, message + Environment.NewLine, Color.Orange);
            Application.DoEvents();
        }
    }

    private static void ColorTextRichTextBox(RichTextBox richTextBox, string text, Color color)
    {
        // BeginInvoke queues the append on the thread that owns the box, so the logger may be
        // called from other threads.
        richTextBox.BeginInvoke(new Action(() =>
        {
            var start = richTextBox.TextLength;
            richTextBox.AppendText(text);
            var end = richTextBox.TextLength;

            // Textbox may transform chars, so (end-start) != text.Length
            richTextBox.Select(start, end - start);
            richTextBox.SelectionColor = color;
            // Setting the length to zero ends the highlight without undoing the colour just
            // applied.
            richTextBox.SelectionLength = 0;
        }));
    }

    private void ButCancelCommand_Click(object sender, EventArgs e)
    {
        CancellationTokenSource?.Cancel();
    }

    private void ButClose_Click(object sender, EventArgs e)
    {
        this.Close();
    }

    /// <summary>
    /// While running, the title bar controls go and Close is hidden, leaving Cancel as the only
    /// button offered.
    /// </summary>
    private void DisableWindowClosing()
    {
        this.butClose.Visible = false;
        this.ControlBox = false;
        this.butCancel.Visible = true;
    }

    private void EnableWindowClosing()
    {
        this.butClose.Visible = true;
        this.ControlBox = true;
        this.butCancel.Visible = false;
    }

    #region Windows Form Designer generated code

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
        this.butCancel = new SimpleButton();
        this.txtOutput = new RichTextBox();
        this.panelControlFooter = new PanelControl();
        this.flowLayoutPanel = new FlowLayoutPanel();
        this.butClose = new SimpleButton();
        ((System.ComponentModel.ISupportInitialize)(this.panelControlFooter)).BeginInit();
        this.panelControlFooter.SuspendLayout();
        this.flowLayoutPanel.SuspendLayout();
        this.SuspendLayout();
        // 
        // butCancel
        // 
        this.butCancel.Location = new Point(367, 3);
        this.butCancel.Name = "butCancel";
        this.butCancel.Size = new Size(87, 27);
        this.butCancel.TabIndex = 2;
        this.butCancel.Text = "Cancel";
        this.butCancel.Click += new EventHandler(this.ButCancelCommand_Click);
        // 
        // txtOutput
        // 
        this.txtOutput.Dock = DockStyle.Fill;
        this.txtOutput.BorderStyle = System.Windows.Forms.BorderStyle.None;
        this.txtOutput.Location = new Point(0, 0);
        this.txtOutput.Name = "txtOutput";
        this.txtOutput.Size = new Size(554, 383);
        this.txtOutput.TabIndex = 2;
        this.txtOutput.Text = "";
        // 
        // panelControlFooter
        // 
        this.panelControlFooter.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
        this.panelControlFooter.Controls.Add(this.flowLayoutPanel);
        this.panelControlFooter.Dock = DockStyle.Bottom;
        this.panelControlFooter.Location = new Point(0, 383);
        this.panelControlFooter.Name = "panelControlFooter";
        this.panelControlFooter.Size = new Size(554, 38);
        this.panelControlFooter.TabIndex = 1;
        // 
        // flowLayoutPanel
        // 
        this.flowLayoutPanel.Controls.Add(this.butClose);
        this.flowLayoutPanel.Controls.Add(this.butCancel);
        this.flowLayoutPanel.Dock = DockStyle.Fill;
        this.flowLayoutPanel.FlowDirection = FlowDirection.RightToLeft;
        this.flowLayoutPanel.Location = new Point(2, 2);
        this.flowLayoutPanel.Name = "flowLayoutPanel";
        this.flowLayoutPanel.Size = new Size(550, 34);
        this.flowLayoutPanel.TabIndex = 1;
        this.flowLayoutPanel.WrapContents = false;
        // 
        // butClose
        // 
        this.butClose.AllowFocus = false;
        this.butClose.Anchor = AnchorStyles.Top | AnchorStyles.Right;
        this.butClose.DialogResult = DialogResult.Cancel;
        this.butClose.Location = new Point(460, 3);
        this.butClose.Name = "butClose";
        this.butClose.Size = new Size(87, 27);
        this.butClose.TabIndex = 0;
        this.butClose.Text = "Close";
        this.butClose.Click += new EventHandler(this.ButClose_Click);
        // 
        // FrmRunAsyncCommand
        // 
        this.AutoScaleDimensions = new SizeF(6F, 13F);
        this.AutoScaleMode = AutoScaleMode.Font;
        this.CancelButton = this.butClose;
        this.ClientSize = new Size(554, 421);
        this.Controls.Add(this.txtOutput);
        this.Controls.Add(this.panelControlFooter);
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.MinimumSize = new Size(556, 453);
        this.Name = "FrmRunAsyncCommand";
        this.StartPosition = FormStartPosition.CenterScreen;
        this.Text = "Run Command";
        ((System.ComponentModel.ISupportInitialize)(this.panelControlFooter)).EndInit();
        this.panelControlFooter.ResumeLayout(false);
        this.flowLayoutPanel.ResumeLayout(false);
        this.ResumeLayout(false);
    }

    #endregion
}
