namespace SOLROTIA.Console.UI.UserControls
{
    partial class UCCliCommand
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
            txtOutput = new System.Windows.Forms.RichTextBox();
            SuspendLayout();
            // 
            // txtOutput
            // 
            txtOutput.BorderStyle = System.Windows.Forms.BorderStyle.None;
            txtOutput.Dock = System.Windows.Forms.DockStyle.Fill;
            txtOutput.Font = new System.Drawing.Font("Consolas", 9F);
            txtOutput.Location = new System.Drawing.Point(0, 0);
            txtOutput.Name = "txtOutput";
            txtOutput.ReadOnly = true;
            txtOutput.Size = new System.Drawing.Size(500, 300);
            txtOutput.TabIndex = 0;
            txtOutput.Text = "";
            // 
            // UCCliCommand
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(txtOutput);
            Name = "UCCliCommand";
            Size = new System.Drawing.Size(500, 300);
            ResumeLayout(false);
        }

        private System.Windows.Forms.RichTextBox txtOutput;
    }
}
