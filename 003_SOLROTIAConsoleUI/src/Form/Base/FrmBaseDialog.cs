/*
 * Provides a themed dialog frame. It has a header showing a logo and a title, and a footer with an
 * optional options drop-down on the left and a right-to-left row of buttons that starts with
 * Cancel. OnInitializingComponent builds the controls, then applies theme colours and images and
 * hides the options button. When the form is translated, a blank header takes the window caption.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils.Menu;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using SOLROTIA.Console.UI.Business.Managers;
using SOLROTIA.Console.UI.Helper;
using SOLROTIA.Console.UI.Localization;
using Daldevel.RemoteDesktopManager.Managers;

namespace SOLROTIA.Console.UI.Form.Base
{
    public class FrmBaseDialog : FrmBase
    {
        private IContainer components;
        private PanelControl panelControlHeader;
        private LabelControl labelControlHeader;
        private LabelControl labelControlLogo;
        protected PanelControl panelControlFooter;
        protected FlowLayoutPanel flowLayoutPanel;
        public SimpleButton butCancel;
        private Panel panelOptions;
        protected DropDownButton butOptions;

        public FrmBaseDialog()
        {
        }

        /// <summary>
        /// Derived forms can rename Cancel, for example to Close once a command has run.
        /// </summary>
        public string CancelButtonCaption
        {
            get => butCancel.Text;
            set => butCancel.Text = value;
        }

        [Browsable(false)]
        public Image HeaderLogo
        {
            get => labelControlLogo.ImageOptions.Image;
            set => labelControlLogo.ImageOptions.Image = value;
        }

        [Browsable(false)]
        public string HeaderText
        {
            get => labelControlHeader.Text;
            set => labelControlHeader.Text = value;
        }

        /// <summary>
        /// The button is visible only while a drop-down is assigned; setting null hides it.
        /// </summary>
        public IDXDropDownControl Options
        {
            get => butOptions.DropDownControl;
            set
            {
                butOptions.DropDownControl = value;
                butOptions.Visible = value != null;
            }
        }

        /// <summary>
        /// The row flows right to left, so each added control appears to the left of those added
        /// earlier.
        /// </summary>
        public void AddToPanel(Control control)
        {
            flowLayoutPanel.Controls.Add(control);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        
        protected override void OnInitializingComponent()
        {
            base.OnInitializingComponent();
            InitializeComponent();
            labelControlLogo.ImageOptions.Image = ImageResourcesHelper.GetDashboardLarge("SOLROTIA");
            butOptions.ImageOptions.Image = ImageResources.GetSvgSmallImage("Options", this.ForeColor);
            // Going through the setter hides the options button until a derived form assigns a
            // menu.
            Options = null;
            panelControlHeader.Appearance.BackColor = ThemeManager.HeaderBackColor;
            labelControlHeader.Appearance.ForeColor = ThemeManager.HeaderForeColor;
            panelControlFooter.Appearance.BackColor = ThemeManager.FormBackColor;

            // Runs on every Translating event but fills the header only while it is blank, so a
            // header set by a derived form is kept.
            Translating += (_, _) =>
            {
                if (string.IsNullOrWhiteSpace(labelControlHeader.Text))
                    labelControlHeader.Text = Text;
            };
        }

        private void ButCancel_Click(object sender, System.EventArgs e)
        {
            // butCancel also has DialogResult.Cancel and is the form's CancelButton, so Esc
            // triggers this same path.
            Close();
        }

        private void InitializeComponent()
        {
            panelControlHeader = new PanelControl();
            labelControlHeader = new LabelControl();
            labelControlLogo = new LabelControl();
            panelControlFooter = new PanelControl();
            flowLayoutPanel = new FlowLayoutPanel();
            butCancel = new SimpleButton();
            panelOptions = new Panel();
            butOptions = new DropDownButton();
            ((ISupportInitialize)panelControlHeader).BeginInit();
            panelControlHeader.SuspendLayout();
            ((ISupportInitialize)panelControlFooter).BeginInit();
            panelControlFooter.SuspendLayout();
            flowLayoutPanel.SuspendLayout();
            panelOptions.SuspendLayout();
            SuspendLayout();
            // 
            // panelControlHeader
            // 
            panelControlHeader.Appearance.BackColor = Color.FromArgb(16, 110, 190);
            panelControlHeader.Appearance.Options.UseBackColor = true;
            panelControlHeader.BorderStyle = BorderStyles.NoBorder;
            panelControlHeader.Controls.Add(labelControlHeader);
            panelControlHeader.Controls.Add(labelControlLogo);
            panelControlHeader.Dock = DockStyle.Top;
            panelControlHeader.Location = new Point(0, 0);
            panelControlHeader.LookAndFeel.Style = LookAndFeelStyle.Flat;
            panelControlHeader.LookAndFeel.UseDefaultLookAndFeel = false;
            panelControlHeader.Name = "panelControlHeader";
            panelControlHeader.Size = new Size(421, 53);
            panelControlHeader.TabIndex = 0;
            // 
            // labelControlHeader
            // 
            labelControlHeader.Appearance.Font = new Font("Trebuchet MS", 14.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            labelControlHeader.Appearance.ForeColor = Color.White;
            labelControlHeader.Appearance.Options.UseFont = true;
            labelControlHeader.Appearance.Options.UseForeColor = true;
            labelControlHeader.Location = new Point(50, 14);
            labelControlHeader.Name = "labelControlHeader";
            labelControlHeader.Size = new Size(0, 24);
            labelControlHeader.TabIndex = 1;
            labelControlHeader.Tag = "[Value]";
            // 
            // labelControlLogo
            // 
            labelControlLogo.Location = new Point(10, 9);
            labelControlLogo.Name = "labelControlLogo";
            labelControlLogo.Size = new Size(0, 13);
            labelControlLogo.TabIndex = 0;
            labelControlLogo.Tag = "[Value]";
            // 
            // panelControlFooter
            // 
            panelControlFooter.BorderStyle = BorderStyles.NoBorder;
            panelControlFooter.Controls.Add(flowLayoutPanel);
            panelControlFooter.Controls.Add(panelOptions);
            panelControlFooter.Dock = DockStyle.Bottom;
            panelControlFooter.Location = new Point(0, 288);
            panelControlFooter.Name = "panelControlFooter";
            panelControlFooter.Size = new Size(421, 33);
            panelControlFooter.TabIndex = 1;
            // 
            // flowLayoutPanel
            // 
            flowLayoutPanel.Controls.Add(butCancel);
            flowLayoutPanel.Dock = DockStyle.Fill;
            flowLayoutPanel.FlowDirection = FlowDirection.RightToLeft;
            flowLayoutPanel.Location = new Point(28, 2);
            flowLayoutPanel.Name = "flowLayoutPanel";
            flowLayoutPanel.Size = new Size(391, 29);
            flowLayoutPanel.TabIndex = 1;
            flowLayoutPanel.WrapContents = false;
            // 
            // butCancel
            // 
            butCancel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            butCancel.DialogResult = DialogResult.Cancel;
            butCancel.Location = new Point(313, 3);
            butCancel.Name = "butCancel";
            butCancel.Size = new Size(75, 23);
            butCancel.TabIndex = 0;
            butCancel.Text = "Cancel";
            butCancel.Click += ButCancel_Click;
            // 
            // panelOptions
            // 
            panelOptions.Controls.Add(butOptions);
            panelOptions.Dock = DockStyle.Left;
            panelOptions.Location = new Point(2, 2);
            panelOptions.Name = "panelOptions";
            panelOptions.Padding = new Padding(2, 3, 0, 3);
            panelOptions.Size = new Size(26, 29);
            panelOptions.TabIndex = 1;
            // 
            // butOptions
            // 
            butOptions.Dock = DockStyle.Fill;
            butOptions.DropDownArrowStyle = DropDownArrowStyle.Show;
            butOptions.Location = new Point(2, 3);
            butOptions.Name = "butOptions";
            butOptions.Size = new Size(24, 23);
            butOptions.TabIndex = 1;
            butOptions.TabStop = false;
            butOptions.ToolTip = "Options";
            // 
            // FrmBaseDialog
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = butCancel;
            ClientSize = new Size(421, 321);
            Controls.Add(panelControlFooter);
            Controls.Add(panelControlHeader);
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "FrmBaseDialog";
            StartPosition = FormStartPosition.CenterParent;
            ((ISupportInitialize)panelControlHeader).EndInit();
            panelControlHeader.ResumeLayout(false);
            panelControlHeader.PerformLayout();
            ((ISupportInitialize)panelControlFooter).EndInit();
            panelControlFooter.ResumeLayout(false);
            flowLayoutPanel.ResumeLayout(false);
            panelOptions.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
