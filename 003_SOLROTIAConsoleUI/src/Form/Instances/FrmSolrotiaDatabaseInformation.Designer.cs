namespace SOLROTIA.Console.UI.Form.Instances
{
    using System.ComponentModel;
    using System.Windows.Forms;

    using global::SOLROTIA.Console.UI.Form.Base;
    using global::SOLROTIA.Console.UI.UserControls;

    public partial class FrmSolrotiaDatabaseInformation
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
            this.ucDatabaseInformation = new UCDatabaseInformation();
            ((System.ComponentModel.ISupportInitialize)(this.panelControlFooter)).BeginInit();
            this.panelControlFooter.SuspendLayout();
            this.flowLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // ucDatabaseInformation
            // 
            this.ucDatabaseInformation.Database = "";
            this.ucDatabaseInformation.Description = "Setting Database Information";
            this.ucDatabaseInformation.DisplaySolrotiaDatabaseButtons = false;
            this.ucDatabaseInformation.DisplayNewDatabaseMessage = true;
            this.ucDatabaseInformation.DisplayVaultCredentials = false;
            this.ucDatabaseInformation.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ucDatabaseInformation.Host = "";
            this.ucDatabaseInformation.Id = "DB";
            this.ucDatabaseInformation.Image = null;
            this.ucDatabaseInformation.InstanceId = null;
            this.ucDatabaseInformation.InstanceName = null;
            this.ucDatabaseInformation.InstanceVersion = null;
            this.ucDatabaseInformation.IntegratedSecurity = false;
            this.ucDatabaseInformation.Name = "ucDatabaseInformation";
            this.ucDatabaseInformation.ParametersChanged = null;
            this.ucDatabaseInformation.Password = "";
            this.ucDatabaseInformation.SupportsLeastPermissions = true;
            this.ucDatabaseInformation.Username = "";
            // 
            // FrmSolrotiaDatabaseInformation
            // 
            this.AcceptButton = this.butOk;
            this.Appearance.Options.UseBackColor = true;
            this.ClientSize = new System.Drawing.Size(586, 447);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ucDatabaseInformation);
            this.Name = "FrmSolrotiaDatabaseInformation";
            this.Controls.SetChildIndex(this.panelControlFooter, 0);
            this.Controls.SetChildIndex(this.ucDatabaseInformation, 0);
            ((System.ComponentModel.ISupportInitialize)(this.panelControlFooter)).EndInit();
            this.panelControlFooter.ResumeLayout(false);
            this.flowLayoutPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private UCDatabaseInformation ucDatabaseInformation;
    }
}
