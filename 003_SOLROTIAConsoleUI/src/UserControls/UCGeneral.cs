/*
 * A wizard page for an installation that edits the server name, the description and the telemetry
 * choice kept in the shared InstallArguments. SetParameters copies the arguments into the editors,
 * and each editor change raises the data-changed notification. UpdateParameters writes the values
 * back and inverts the telemetry checkbox. ValidateData only asks for a non-empty server name. For
 * a Kestrel installation, CanMoveNext also rejects a name that an existing Windows service already
 * uses.
 */
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Properties;
using DevExpress.XtraEditors;
using SOLROTIA.Console.Common.Business;
using SOLROTIA.Console.Common.Business.Argument;
using SOLROTIA.Console.UI.Extensions;
using SOLROTIA.Console.UI.Helper;
using System;
using System.ComponentModel;
using System.Linq;
using System.ServiceProcess;

namespace SOLROTIA.Console.UI.UserControls
{
    public class UCGeneral : UCBaseWizardPage<InstallArguments>
    {
        public UCGeneral() : base("GENERAL", UIResources.lblGeneralInformation, ImageResources.GetSvgLargeImage("SOLROTIA", parameters: null))
        {
            InitializeComponent();
        }

        public override bool CanMoveNext()
        {
           base.CanMoveNext();
            // Only Kestrel installations check the name against installed services; other
            // installation kinds continue from this page.
            if (parameters.KestrelInstallation)
                return ValidateServerName();
            return true;
        }

        protected override void SetParameters(InstallArguments installParameters)
        {
            base.SetParameters(installParameters);

            txtServerName.Text = parameters?.SOLROTIAServerName;
            txtServerDescription.Text = parameters?.SOLROTIAServerDescription;
            // The box is ticked only when EnableTelemetry is exactly false; a null parameters
            // object or a true value leaves it clear.
            chkDisableSendingAnalytics.Checked = parameters?.EnableTelemetry == false;

            CallDataChanged(true);
        }

        protected override void UpdateParameters()
        {
            if (parameters == null)
            {
                return;
            }

            parameters.SOLROTIAServerName = txtServerName.Text;
            parameters.SOLROTIAServerDescription = txtServerDescription.Text;
            // The checkbox means disable, so a clear box stores true.
            parameters.EnableTelemetry = !chkDisableSendingAnalytics.Checked;
        }

        protected override bool ValidateData()
        {
            return txtServerName.HasValue();
        }

        private bool ValidateServerName()
        {
            // Spaces around the name are trimmed before the service name is built, so " Srv " is
            // checked as "Srv".
            var trimedServerName = txtServerName.Text.Trim();

            // A name is refused when a service named "Daldevel_Server_Kestrel (<name>)" exists
            // on this machine. The match is ordinal and case-sensitive.
            var searchedService = ServiceController.GetServices().Where(service => service.ServiceName.StartsWith("Daldevel_Server_Kestrel")).FirstOrDefault(service => service.ServiceName == $"Daldevel_Server_Kestrel ({trimedServerName})");

            // The error is shown here, and the false result returned below keeps the wizard on
            // this page.
            if (searchedService is not null)
                MessageHelper.Error(ParentForm, "The application name is already used by another instance.", false);

            return searchedService is null;
        }

        /// <summary>
        /// One handler serves all three editors and is wired in InitializeComponent.
        /// </summary>
        private void value_EditValueChanged(object sender, EventArgs e)
        {
            CallDataChanged();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) { components.Dispose(); }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            GeneralGroup = new GroupControl();
            tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            lblServerName = new LabelControl();
            txtServerDescription = new TextEdit();
            lblServerDescription = new LabelControl();
            txtServerName = new TextEdit();
            lblGeneral = new Controls.LineLabelControl();
            chkDisableSendingAnalytics = new CheckEdit();
            ((ISupportInitialize)GeneralGroup).BeginInit();
            GeneralGroup.SuspendLayout();
            tableLayoutPanel1.SuspendLayout();
            ((ISupportInitialize)txtServerDescription.Properties).BeginInit();
            ((ISupportInitialize)txtServerName.Properties).BeginInit();
            ((ISupportInitialize)chkDisableSendingAnalytics.Properties).BeginInit();
            SuspendLayout();
            // 
            // GeneralGroup
            // 
            GeneralGroup.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            GeneralGroup.Controls.Add(tableLayoutPanel1);
            GeneralGroup.Dock = System.Windows.Forms.DockStyle.Fill;
            GeneralGroup.Location = new System.Drawing.Point(0, 0);
            GeneralGroup.Name = "GeneralGroup";
            GeneralGroup.ShowCaption = false;
            GeneralGroup.Size = new System.Drawing.Size(707, 473);
            GeneralGroup.TabIndex = 121;
            GeneralGroup.Text = "General";
            // 
            // tableLayoutPanel1
            // 
            tableLayoutPanel1.ColumnCount = 2;
            tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 131F));
            tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanel1.Controls.Add(lblServerName, 0, 1);
            tableLayoutPanel1.Controls.Add(txtServerDescription, 1, 2);
            tableLayoutPanel1.Controls.Add(lblServerDescription, 0, 2);
            tableLayoutPanel1.Controls.Add(txtServerName, 1, 1);
            tableLayoutPanel1.Controls.Add(lblGeneral, 0, 0);
            tableLayoutPanel1.Controls.Add(chkDisableSendingAnalytics, 0, 3);
            tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            tableLayoutPanel1.Padding = new System.Windows.Forms.Padding(10);
            tableLayoutPanel1.RowCount = 6;
            tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            tableLayoutPanel1.Size = new System.Drawing.Size(707, 473);
            tableLayoutPanel1.TabIndex = 126;
            // 
            // lblServerName
            // 
            lblServerName.Dock = System.Windows.Forms.DockStyle.Fill;
            lblServerName.Location = new System.Drawing.Point(13, 38);
            lblServerName.Name = "lblServerName";
            lblServerName.Size = new System.Drawing.Size(125, 20);
            lblServerName.TabIndex = 121;
            lblServerName.Text = "Server Name";
            // 
            // txtServerDescription
            // 
            txtServerDescription.Location = new System.Drawing.Point(144, 64);
            txtServerDescription.Name = "txtServerDescription";
            txtServerDescription.Size = new System.Drawing.Size(397, 20);
            txtServerDescription.TabIndex = 123;
            txtServerDescription.EditValueChanged += value_EditValueChanged;
            // 
            // lblServerDescription
            // 
            lblServerDescription.Dock = System.Windows.Forms.DockStyle.Fill;
            lblServerDescription.Location = new System.Drawing.Point(13, 64);
            lblServerDescription.Name = "lblServerDescription";
            lblServerDescription.Size = new System.Drawing.Size(125, 20);
            lblServerDescription.TabIndex = 124;
            lblServerDescription.Text = "Server Description";
            // 
            // txtServerName
            // 
            txtServerName.EditValue = "Daldevel Server";
            txtServerName.Location = new System.Drawing.Point(144, 38);
            txtServerName.Name = "txtServerName";
            txtServerName.Size = new System.Drawing.Size(244, 20);
            txtServerName.TabIndex = 0;
            txtServerName.EditValueChanged += value_EditValueChanged;
            // 
            // lblGeneral
            // 
            lblGeneral.AutoSizeMode = LabelAutoSizeMode.Vertical;
            tableLayoutPanel1.SetColumnSpan(lblGeneral, 2);
            lblGeneral.Dock = System.Windows.Forms.DockStyle.Top;
            lblGeneral.LineColor = System.Drawing.Color.FromArgb(160, 160, 160);
            lblGeneral.LineVisible = true;
            lblGeneral.Location = new System.Drawing.Point(13, 13);
            lblGeneral.Name = "lblGeneral";
            lblGeneral.Size = new System.Drawing.Size(681, 19);
            lblGeneral.TabIndex = 125;
            lblGeneral.Text = "General";
            // 
            // chkDisableSendingAnalytics
            // 
            tableLayoutPanel1.SetColumnSpan(chkDisableSendingAnalytics, 2);
            chkDisableSendingAnalytics.Location = new System.Drawing.Point(13, 90);
            chkDisableSendingAnalytics.Name = "chkDisableSendingAnalytics";
            chkDisableSendingAnalytics.Properties.Caption = "Disable telemetry";
            chkDisableSendingAnalytics.Size = new System.Drawing.Size(528, 20);
            chkDisableSendingAnalytics.TabIndex = 1;
            chkDisableSendingAnalytics.Tag = "";
            chkDisableSendingAnalytics.EditValueChanged += value_EditValueChanged;
            // 
            // UCGeneral
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(GeneralGroup);
            Name = "UCGeneral";
            Size = new System.Drawing.Size(707, 473);
            ((ISupportInitialize)GeneralGroup).EndInit();
            GeneralGroup.ResumeLayout(false);
            tableLayoutPanel1.ResumeLayout(false);
            tableLayoutPanel1.PerformLayout();
            ((ISupportInitialize)txtServerDescription.Properties).EndInit();
            ((ISupportInitialize)txtServerName.Properties).EndInit();
            ((ISupportInitialize)chkDisableSendingAnalytics.Properties).EndInit();
            ResumeLayout(false);
        }

        private IContainer components;
        private GroupControl GeneralGroup;
        private LabelControl lblServerName;
        /// <summary>
        /// The designer sets a default name, and SetParameters then replaces it with the stored
        /// value.
        /// </summary>
        private TextEdit txtServerName;
        private LabelControl lblServerDescription;
        private TextEdit txtServerDescription;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private Controls.LineLabelControl lblGeneral;
        private CheckEdit chkDisableSendingAnalytics;

        #endregion Component Designer generated code
    }
}
