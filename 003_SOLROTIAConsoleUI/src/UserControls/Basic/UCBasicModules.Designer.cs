namespace SOLROTIA.Console.UI.UserControls.Basic
{
    partial class UCBasicModules
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.chkGateway = new DevExpress.XtraEditors.CheckEdit();
            this.chkScheduler = new DevExpress.XtraEditors.CheckEdit();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkGateway.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkScheduler.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 125F));
            this.tableLayoutPanel1.Controls.Add(this.chkGateway, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.chkScheduler, 0, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 3;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.Size = new System.Drawing.Size(388, 88);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // chkGateway
            // 
            this.chkGateway.Location = new System.Drawing.Point(3, 28);
            this.chkGateway.Name = "chkGateway";
            this.chkGateway.Properties.Caption = "Install Daldevel Gateway";
            this.chkGateway.Size = new System.Drawing.Size(382, 20);
            this.chkGateway.TabIndex = 1;
            this.chkGateway.Tag = "[Value]";
            this.chkGateway.EditValueChanged += new System.EventHandler(this.value_EditValueChanged);
            // 
            // chkScheduler
            // 
            this.chkScheduler.Enabled = false;
            this.chkScheduler.Location = new System.Drawing.Point(3, 3);
            this.chkScheduler.Name = "chkScheduler";
            this.chkScheduler.Properties.Caption = "Install Scheduler";
            this.chkScheduler.Size = new System.Drawing.Size(382, 20);
            this.chkScheduler.TabIndex = 0;
            this.chkScheduler.Tag = "[Value]";
            this.chkScheduler.EditValueChanged += new System.EventHandler(this.value_EditValueChanged);
            // 
            // UCBasicModules
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "UCBasicModules";
            this.Size = new System.Drawing.Size(388, 88);
            this.tableLayoutPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.chkGateway.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkScheduler.Properties)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private DevExpress.XtraEditors.CheckEdit chkScheduler;
        private DevExpress.XtraEditors.CheckEdit chkGateway;
    }
}
