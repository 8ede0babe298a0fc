namespace SOLROTIA.Console.UI.Form.Database_Information
{
    partial class FrmAdvancedSettings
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmAdvancedSettings));
            tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            checkEditEncryptedConnection = new DevExpress.XtraEditors.CheckEdit();
            checkEditTrustServerCertificate = new DevExpress.XtraEditors.CheckEdit();
            textEditFailoverPartner = new DevExpress.XtraEditors.TextEdit();
            lblFailover = new DevExpress.XtraEditors.LabelControl();
            lblConnectionMinPoolSize = new DevExpress.XtraEditors.LabelControl();
            lblConnectionMaxPoolSize = new DevExpress.XtraEditors.LabelControl();
            lblConnectionRetryCount = new DevExpress.XtraEditors.LabelControl();
            lblConnectionRetryInterval = new DevExpress.XtraEditors.LabelControl();
            lblConnectionTimeout = new DevExpress.XtraEditors.LabelControl();
            spinEditMinPoolSize = new DevExpress.XtraEditors.SpinEdit();
            spinEditMaxPoolSize = new DevExpress.XtraEditors.SpinEdit();
            spinEditRetryCount = new DevExpress.XtraEditors.SpinEdit();
            spinEditRetryInterval = new DevExpress.XtraEditors.SpinEdit();
            spinEditTimeout = new DevExpress.XtraEditors.SpinEdit();
            lblTrustServerCertificate = new DevExpress.XtraEditors.LabelControl();
            lblSqlServerEncryptConnection = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)panelControlFooter).BeginInit();
            tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)checkEditEncryptedConnection.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)checkEditTrustServerCertificate.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)textEditFailoverPartner.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)spinEditMinPoolSize.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)spinEditMaxPoolSize.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)spinEditRetryCount.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)spinEditRetryInterval.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)spinEditTimeout.Properties).BeginInit();
            SuspendLayout();
            // 
            // panelControlFooter
            // 
            panelControlFooter.Location = new System.Drawing.Point(0, 352);
            panelControlFooter.Size = new System.Drawing.Size(538, 33);
            // 
            // tableLayoutPanel1
            // 
            tableLayoutPanel1.ColumnCount = 2;
            tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 270F));
            tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanel1.Controls.Add(checkEditEncryptedConnection, 1, 0);
            tableLayoutPanel1.Controls.Add(checkEditTrustServerCertificate, 1, 1);
            tableLayoutPanel1.Controls.Add(textEditFailoverPartner, 1, 2);
            tableLayoutPanel1.Controls.Add(lblFailover, 0, 2);
            tableLayoutPanel1.Controls.Add(lblConnectionMinPoolSize, 0, 3);
            tableLayoutPanel1.Controls.Add(lblConnectionMaxPoolSize, 0, 4);
            tableLayoutPanel1.Controls.Add(lblConnectionRetryCount, 0, 5);
            tableLayoutPanel1.Controls.Add(lblConnectionRetryInterval, 0, 6);
            tableLayoutPanel1.Controls.Add(lblConnectionTimeout, 0, 7);
            tableLayoutPanel1.Controls.Add(spinEditMinPoolSize, 1, 3);
            tableLayoutPanel1.Controls.Add(spinEditMaxPoolSize, 1, 4);
            tableLayoutPanel1.Controls.Add(spinEditRetryCount, 1, 5);
            tableLayoutPanel1.Controls.Add(spinEditRetryInterval, 1, 6);
            tableLayoutPanel1.Controls.Add(spinEditTimeout, 1, 7);
            tableLayoutPanel1.Controls.Add(lblTrustServerCertificate, 0, 1);
            tableLayoutPanel1.Controls.Add(lblSqlServerEncryptConnection, 0, 0);
            tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            tableLayoutPanel1.Location = new System.Drawing.Point(0, 53);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            tableLayoutPanel1.Padding = new System.Windows.Forms.Padding(15, 15, 0, 0);
            tableLayoutPanel1.RowCount = 8;
            tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanel1.Size = new System.Drawing.Size(538, 299);
            tableLayoutPanel1.TabIndex = 2;
            // 
            // checkEditEncryptedConnection
            // 
            checkEditEncryptedConnection.Location = new System.Drawing.Point(288, 18);
            checkEditEncryptedConnection.Name = "checkEditEncryptedConnection";
            checkEditEncryptedConnection.Properties.Caption = "";
            checkEditEncryptedConnection.Size = new System.Drawing.Size(247, 20);
            checkEditEncryptedConnection.TabIndex = 0;
            checkEditEncryptedConnection.Tag = "[Value]";
            // 
            // checkEditTrustServerCertificate
            // 
            checkEditTrustServerCertificate.Location = new System.Drawing.Point(288, 43);
            checkEditTrustServerCertificate.Name = "checkEditTrustServerCertificate";
            checkEditTrustServerCertificate.Properties.Caption = "";
            checkEditTrustServerCertificate.Size = new System.Drawing.Size(247, 20);
            checkEditTrustServerCertificate.TabIndex = 1;
            checkEditTrustServerCertificate.Tag = "[Value]";
            // 
            // textEditFailoverPartner
            // 
            textEditFailoverPartner.Location = new System.Drawing.Point(288, 68);
            textEditFailoverPartner.Name = "textEditFailoverPartner";
            textEditFailoverPartner.Size = new System.Drawing.Size(204, 20);
            textEditFailoverPartner.TabIndex = 3;
            // 
            // lblFailover
            // 
            lblFailover.Location = new System.Drawing.Point(18, 68);
            lblFailover.Name = "lblFailover";
            lblFailover.Size = new System.Drawing.Size(77, 13);
            lblFailover.TabIndex = 2;
            lblFailover.Text = "Failover partner";
            // 
            // lblConnectionMinPoolSize
            // 
            lblConnectionMinPoolSize.Location = new System.Drawing.Point(18, 93);
            lblConnectionMinPoolSize.Name = "lblConnectionMinPoolSize";
            lblConnectionMinPoolSize.Size = new System.Drawing.Size(141, 13);
            lblConnectionMinPoolSize.TabIndex = 4;
            lblConnectionMinPoolSize.Text = "Connection minimum pool size";
            // 
            // lblConnectionMaxPoolSize
            // 
            lblConnectionMaxPoolSize.Location = new System.Drawing.Point(18, 118);
            lblConnectionMaxPoolSize.Name = "lblConnectionMaxPoolSize";
            lblConnectionMaxPoolSize.Size = new System.Drawing.Size(145, 13);
            lblConnectionMaxPoolSize.TabIndex = 5;
            lblConnectionMaxPoolSize.Text = "Connection maximum pool size";
            // 
            // lblConnectionRetryCount
            // 
            lblConnectionRetryCount.Location = new System.Drawing.Point(18, 143);
            lblConnectionRetryCount.Name = "lblConnectionRetryCount";
            lblConnectionRetryCount.Size = new System.Drawing.Size(111, 13);
            lblConnectionRetryCount.TabIndex = 6;
            lblConnectionRetryCount.Text = "Connection retry count";
            // 
            // lblConnectionRetryInterval
            // 
            lblConnectionRetryInterval.Location = new System.Drawing.Point(18, 168);
            lblConnectionRetryInterval.Name = "lblConnectionRetryInterval";
            lblConnectionRetryInterval.Size = new System.Drawing.Size(120, 13);
            lblConnectionRetryInterval.TabIndex = 7;
            lblConnectionRetryInterval.Text = "Connection retry interval";
            // 
            // lblConnectionTimeout
            // 
            lblConnectionTimeout.Location = new System.Drawing.Point(18, 193);
            lblConnectionTimeout.Name = "lblConnectionTimeout";
            lblConnectionTimeout.Size = new System.Drawing.Size(93, 13);
            lblConnectionTimeout.TabIndex = 8;
            lblConnectionTimeout.Text = "Connection timeout";
            // 
            // spinEditMinPoolSize
            // 
            spinEditMinPoolSize.EditValue = new decimal(new int[] { 0, 0, 0, 0 });
            spinEditMinPoolSize.Location = new System.Drawing.Point(288, 93);
            spinEditMinPoolSize.Name = "spinEditMinPoolSize";
            spinEditMinPoolSize.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            spinEditMinPoolSize.Properties.IsFloatValue = false;
            spinEditMinPoolSize.Properties.MaskSettings.Set("mask", "D0");
            spinEditMinPoolSize.Size = new System.Drawing.Size(46, 20);
            spinEditMinPoolSize.TabIndex = 9;
            // 
            // spinEditMaxPoolSize
            // 
            spinEditMaxPoolSize.EditValue = new decimal(new int[] { 100, 0, 0, 0 });
            spinEditMaxPoolSize.Location = new System.Drawing.Point(288, 118);
            spinEditMaxPoolSize.Name = "spinEditMaxPoolSize";
            spinEditMaxPoolSize.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            spinEditMaxPoolSize.Properties.IsFloatValue = false;
            spinEditMaxPoolSize.Properties.MaskSettings.Set("mask", "D0");
            spinEditMaxPoolSize.Size = new System.Drawing.Size(46, 20);
            spinEditMaxPoolSize.TabIndex = 10;
            // 
            // spinEditRetryCount
            // 
            spinEditRetryCount.EditValue = new decimal(new int[] { 1, 0, 0, 0 });
            spinEditRetryCount.Location = new System.Drawing.Point(288, 143);
            spinEditRetryCount.Name = "spinEditRetryCount";
            spinEditRetryCount.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            spinEditRetryCount.Properties.IsFloatValue = false;
            spinEditRetryCount.Properties.MaskSettings.Set("mask", "D0");
            spinEditRetryCount.Size = new System.Drawing.Size(46, 20);
            spinEditRetryCount.TabIndex = 11;
            // 
            // spinEditRetryInterval
            // 
            spinEditRetryInterval.EditValue = new decimal(new int[] { 1, 0, 0, 0 });
            spinEditRetryInterval.Location = new System.Drawing.Point(288, 168);
            spinEditRetryInterval.Name = "spinEditRetryInterval";
            spinEditRetryInterval.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            spinEditRetryInterval.Properties.IsFloatValue = false;
            spinEditRetryInterval.Properties.MaskSettings.Set("mask", "D0");
            spinEditRetryInterval.Size = new System.Drawing.Size(46, 20);
            spinEditRetryInterval.TabIndex = 12;
            // 
            // spinEditTimeout
            // 
            spinEditTimeout.EditValue = new decimal(new int[] { 15, 0, 0, 0 });
            spinEditTimeout.Location = new System.Drawing.Point(288, 193);
            spinEditTimeout.Name = "spinEditTimeout";
            spinEditTimeout.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            spinEditTimeout.Properties.IsFloatValue = false;
            spinEditTimeout.Properties.MaskSettings.Set("mask", "D0");
            spinEditTimeout.Size = new System.Drawing.Size(46, 20);
            spinEditTimeout.TabIndex = 13;
            // 
            // lblTrustServerCertificate
            // 
            lblTrustServerCertificate.Location = new System.Drawing.Point(18, 43);
            lblTrustServerCertificate.Name = "lblTrustServerCertificate";
            lblTrustServerCertificate.Size = new System.Drawing.Size(110, 13);
            lblTrustServerCertificate.TabIndex = 14;
            lblTrustServerCertificate.Text = "Trust server certificate";
            // 
            // lblSqlServerEncryptConnection
            // 
            lblSqlServerEncryptConnection.Location = new System.Drawing.Point(18, 18);
            lblSqlServerEncryptConnection.Name = "lblSqlServerEncryptConnection";
            lblSqlServerEncryptConnection.Size = new System.Drawing.Size(182, 13);
            lblSqlServerEncryptConnection.TabIndex = 15;
            lblSqlServerEncryptConnection.Text = "Use SQL Server encrypted connection";
            // 
            // FrmAdvancedSettings
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(538, 385);
            Controls.Add(tableLayoutPanel1);
            IconOptions.Icon = (System.Drawing.Icon)resources.GetObject("FrmAdvancedSettings.IconOptions.Icon");
            IconOptions.Image = (System.Drawing.Image)resources.GetObject("FrmAdvancedSettings.IconOptions.Image");
            MinimumSize = new System.Drawing.Size(540, 417);
            Name = "FrmAdvancedSettings";
            Controls.SetChildIndex(panelControlFooter, 0);
            Controls.SetChildIndex(tableLayoutPanel1, 0);
            ((System.ComponentModel.ISupportInitialize)panelControlFooter).EndInit();
            tableLayoutPanel1.ResumeLayout(false);
            tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)checkEditEncryptedConnection.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)checkEditTrustServerCertificate.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)textEditFailoverPartner.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)spinEditMinPoolSize.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)spinEditMaxPoolSize.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)spinEditRetryCount.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)spinEditRetryInterval.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)spinEditTimeout.Properties).EndInit();
            ResumeLayout(false);
        }

        #endregion
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private DevExpress.XtraEditors.CheckEdit checkEditTrustServerCertificate;
        private DevExpress.XtraEditors.TextEdit textEditFailoverPartner;
        private DevExpress.XtraEditors.LabelControl lblFailover;
        private DevExpress.XtraEditors.LabelControl lblConnectionMinPoolSize;
        private DevExpress.XtraEditors.LabelControl lblConnectionMaxPoolSize;
        private DevExpress.XtraEditors.LabelControl lblConnectionRetryCount;
        private DevExpress.XtraEditors.LabelControl lblConnectionRetryInterval;
        private DevExpress.XtraEditors.LabelControl lblConnectionTimeout;
        private DevExpress.XtraEditors.SpinEdit spinEditMinPoolSize;
        private DevExpress.XtraEditors.SpinEdit spinEditMaxPoolSize;
        private DevExpress.XtraEditors.SpinEdit spinEditRetryCount;
        private DevExpress.XtraEditors.SpinEdit spinEditRetryInterval;
        private DevExpress.XtraEditors.SpinEdit spinEditTimeout;
        private DevExpress.XtraEditors.LabelControl lblTrustServerCertificate;
        private DevExpress.XtraEditors.CheckEdit checkEditEncryptedConnection;
        private DevExpress.XtraEditors.LabelControl lblSqlServerEncryptConnection;
    }
}
