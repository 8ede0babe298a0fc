namespace SOLROTIA.Console.UI.UserControls
{
    partial class UCInstanceDetails
    {
        private System.ComponentModel.IContainer components = null;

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
            lblHeader = new Controls.LineLabelControl();
            tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            SuspendLayout();
            // 
            // lblHeader
            // 
            lblHeader.Dock = System.Windows.Forms.DockStyle.Top;
            lblHeader.LineVisible = true;
            lblHeader.Location = new System.Drawing.Point(0, 0);
            lblHeader.Name = "lblHeader";
            lblHeader.Size = new System.Drawing.Size(300, 20);
            lblHeader.TabIndex = 0;
            lblHeader.Tag = "[Value]";
            // 
            // tableLayoutPanel
            // 
            tableLayoutPanel.AutoScroll = true;
            tableLayoutPanel.ColumnCount = 2;
            tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
            tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            tableLayoutPanel.Location = new System.Drawing.Point(0, 20);
            tableLayoutPanel.Name = "tableLayoutPanel";
            tableLayoutPanel.Size = new System.Drawing.Size(300, 280);
            tableLayoutPanel.TabIndex = 1;
            // 
            // UCInstanceDetails
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(tableLayoutPanel);
            Controls.Add(lblHeader);
            Name = "UCInstanceDetails";
            Padding = new System.Windows.Forms.Padding(5);
            Size = new System.Drawing.Size(300, 300);
            ResumeLayout(false);
        }

        private Controls.LineLabelControl lblHeader;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel;
    }
}
