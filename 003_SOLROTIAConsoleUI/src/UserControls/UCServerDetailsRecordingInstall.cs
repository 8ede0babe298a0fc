using System;
using System.Windows.Forms;
using SOLROTIA.Console.Common.Business.Action.RecordingServer;
using SOLROTIA.Console.Common.Business.Argument;
using SOLROTIA.Console.UI.Helper;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Properties;

namespace SOLROTIA.Console.UI.UserControls
{
	/// <summary>
	/// Wizard page for the recording server's host, listening port, services installation folder and
	/// recording output folder. A blank host name stands for the machine's own name.
	/// </summary>
	public class UCServerDetailsRecordingInstall : UCBaseWizardPage<InstallRecordingServerArguments>
	{
		private TableLayoutPanel tableLayoutPanel;
		private DevExpress.XtraEditors.TextEdit txtHostName;
		private DevExpress.XtraEditors.TextEdit txtPort;
		private DevExpress.XtraEditors.TextEdit txtInstallationPath;
		private DevExpress.XtraEditors.TextEdit txtOutputFolder;

		public UCServerDetailsRecordingInstall()
			: base("RECORDINGSERVERDETAILS", UIResources.gbRecordingServer, ImageResources.GetSvgLargeImage(SvgNames.SOLROTIA))
		{
			this.InitializeComponent();
		}

		protected override void SetParameters(InstallRecordingServerArguments parameters)
		{
			base.SetParameters(parameters);

			this.txtHostName.Text = this.parameters?.HostName;
			this.txtPort.Text = (this.parameters?.Port > 0 ? this.parameters.Port : CollectorServiceInfo.DefaultPort).ToString();
			this.txtInstallationPath.Text = this.parameters?.InstallationPath;
			this.txtOutputFolder.Text = this.parameters?.OutputFolder;

			this.CallDataChanged(true);
		}

		protected override void UpdateParameters()
		{
			if (parameters == null)
			{
				return;
			}

			parameters.HostName = string.IsNullOrWhiteSpace(txtHostName.Text) ? null : txtHostName.Text;
			parameters.Port = int.TryParse(txtPort.Text, out int port) ? port : 0;
			parameters.InstallationPath = txtInstallationPath.Text;
			parameters.OutputFolder = txtOutputFolder.Text;
		}

		protected override bool ValidateData()
		{
			return int.TryParse(txtPort.Text, out int port) && port > 0 && port <= ushort.MaxValue
				&& CheckMandatoryTextValues(txtInstallationPath, txtOutputFolder);
		}

		private void AddRow(string label, Control editor)
		{
			int row = this.tableLayoutPanel.RowCount++;
			this.tableLayoutPanel.Controls.Add(new DevExpress.XtraEditors.LabelControl { Text = label, AutoSize = true, Anchor = AnchorStyles.Left }, 0, row);
			editor.Dock = DockStyle.Fill;
			this.tableLayoutPanel.Controls.Add(editor, 1, row);
		}

		private void InitializeComponent()
		{
			this.tableLayoutPanel = new TableLayoutPanel();
			this.txtHostName = new DevExpress.XtraEditors.TextEdit();
			this.txtPort = new DevExpress.XtraEditors.TextEdit();
			this.txtInstallationPath = new DevExpress.XtraEditors.TextEdit();
			this.txtOutputFolder = new DevExpress.XtraEditors.TextEdit();
			this.SuspendLayout();
			// 
			// tableLayoutPanel
			// 
			this.tableLayoutPanel.ColumnCount = 2;
			this.tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
			this.tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
			this.tableLayoutPanel.Dock = DockStyle.Fill;
			this.tableLayoutPanel.Name = "tableLayoutPanel";
			this.tableLayoutPanel.RowCount = 0;
			this.AddRow(UIResources.lblHost, this.txtHostName);
			this.AddRow(UIResources.lblPort, this.txtPort);
			this.AddRow(UIResources.gbInstallPath, this.txtInstallationPath);
			this.AddRow(UIResources.gbRecordingOutputPath, this.txtOutputFolder);
			this.txtHostName.EditValueChanged += (sender, e) => this.CallDataChanged();
			this.txtPort.EditValueChanged += (sender, e) => this.CallDataChanged();
			this.txtInstallationPath.EditValueChanged += (sender, e) => this.CallDataChanged();
			this.txtOutputFolder.EditValueChanged += (sender, e) => this.CallDataChanged();
			// 
			// UCServerDetailsRecordingInstall
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.Controls.Add(this.tableLayoutPanel);
			this.Name = "UCServerDetailsRecordingInstall";
			this.Size = new System.Drawing.Size(553, 148);
			this.ResumeLayout(false);
		}
	}
}
