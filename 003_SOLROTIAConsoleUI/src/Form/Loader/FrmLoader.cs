/*
 * Wait form whose caption and description setters pass the text to the base WaitForm and copy it
 * onto a progress panel, which fills the form and shows a line animation.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraWaitForm;
using SOLROTIA.Console.UI.Form.Base;
using Daldevel.RemoteDesktopManager.Properties;

namespace SOLROTIA.Console.UI.Form.Loader
{
    public partial class FrmLoader : WaitForm
    {
        public FrmLoader()
        {
            InitializeComponent();
        }

        #region BaseHelpers

        public override void SetCaption(string caption)
        {
            base.SetCaption(caption);
            progressPanel1.Caption = caption;
        }

        /// <summary>
        /// The description is copied to the panel, but the panel's ShowDescription is false, so it
        /// is not displayed.
        /// </summary>
        public override void SetDescription(string description)
        {
            base.SetDescription(description);
            progressPanel1.Description = description;
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            progressPanel1 = new DevExpress.XtraWaitForm.ProgressPanel();
            SuspendLayout();
                       
            progressPanel1.Appearance.BackColor = System.Drawing.Color.Transparent;
            progressPanel1.Appearance.Font = new System.Drawing.Font("Trebuchet MS", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            progressPanel1.Appearance.Options.UseBackColor = true;
            progressPanel1.Appearance.Options.UseFont = true;
            progressPanel1.AppearanceCaption.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            progressPanel1.AppearanceCaption.Options.UseFont = true;
            progressPanel1.AppearanceCaption.Options.UseTextOptions = true;
            progressPanel1.AppearanceCaption.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            
            progressPanel1.AppearanceDescription.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            progressPanel1.AppearanceDescription.Options.UseFont = true;
            
            progressPanel1.AutoWidth = true;
            progressPanel1.Caption = "Loading...";
            progressPanel1.ContentAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            progressPanel1.Description = "";
            progressPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            progressPanel1.ImageHorzOffset = 20;
            progressPanel1.Location = new System.Drawing.Point(0, 0);
            progressPanel1.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
            progressPanel1.Name = "progressPanel1";
            progressPanel1.Padding = new System.Windows.Forms.Padding(10, 10, 0, 0);
            progressPanel1.ShowDescription = false;
            progressPanel1.Size = new System.Drawing.Size(478, 71);
            progressPanel1.TabIndex = 0;
            progressPanel1.WaitAnimationType = DevExpress.Utils.Animation.WaitingAnimatorType.Line;
                       
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            AutoSize = true;
            AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            ClientSize = new System.Drawing.Size(478, 71);
            Controls.Add(progressPanel1);
            DoubleBuffered = true;
            MinimumSize = new System.Drawing.Size(478, 71);
            Name = "FrmLoader";
            StartPosition = FormStartPosition.CenterParent;
            Text = "Form1";
            
            ResumeLayout(false);
        }
    }
}
