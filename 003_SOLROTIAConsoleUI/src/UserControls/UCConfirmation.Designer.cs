using SOLROTIA.Console.UI.Business.Managers;

namespace SOLROTIA.Console.UI.UserControls
{
    partial class UCConfirmation
    {
        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraEditors.GroupControl gbSummary;
        private DevExpress.XtraRichEdit.RichEditControl richEditControl;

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
            this.gbSummary = new DevExpress.XtraEditors.GroupControl();
            this.richEditControl = new DevExpress.XtraRichEdit.RichEditControl();
            ((System.ComponentModel.ISupportInitialize)(this.gbSummary)).BeginInit();
            this.gbSummary.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbSummary
            // 
            this.gbSummary.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.gbSummary.Controls.Add(this.richEditControl);
            this.gbSummary.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbSummary.Location = new System.Drawing.Point(0, 0);
            this.gbSummary.Name = "gbSummary";
            this.gbSummary.ShowCaption = false;
            this.gbSummary.Size = new System.Drawing.Size(327, 271);
            this.gbSummary.TabIndex = 2;
            this.gbSummary.Text = "Summary";
            // 
            // richEditControl
            // 
            this.richEditControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.richEditControl.ActiveViewType = DevExpress.XtraRichEdit.RichEditViewType.Simple;
            this.richEditControl.LayoutUnit = DevExpress.XtraRichEdit.DocumentLayoutUnit.Pixel;
            this.richEditControl.Location = new System.Drawing.Point(0, 0);
            this.richEditControl.Name = "richEditControl1";
            this.richEditControl.Options.DocumentSaveOptions.CurrentFormat = DevExpress.XtraRichEdit.DocumentFormat.PlainText;
            this.richEditControl.ReadOnly = true;
            this.richEditControl.ShowCaretInReadOnly = false;
            this.richEditControl.Size = new System.Drawing.Size(323, 267);
            this.richEditControl.TabIndex = 1;
            this.richEditControl.Views.SimpleView.BackColor = ThemeManager.PanelBackColor;
            this.richEditControl.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.richEditControl.Views.SimpleView.Padding = new DevExpress.Portable.PortablePadding(5);
            // 
            // UCConfirmation
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gbSummary);
            this.Name = "UCConfirmation";
            this.Size = new System.Drawing.Size(327, 271);
            ((System.ComponentModel.ISupportInitialize)(this.gbSummary)).EndInit();
            this.gbSummary.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
