using System.Windows.Forms;
using DevExpress.XtraEditors;
using SOLROTIA.Console.Common.Business.Response.Interfaces;
using SOLROTIA.Console.Common.Business.Helper;
using SOLROTIA.Console.UI.Helper;
using Daldevel.RemoteDesktopManager.Properties;

namespace SOLROTIA.Console.UI.UserControls
{
    /// <summary>
    /// Shows the summary of the instance selected in the main window's list; empty when none is.
    /// </summary>
    public partial class UCInstanceDetails : XtraUserControl
    {
        public UCInstanceDetails()
        {
            InitializeComponent();
        }

        public void SetInstance(IInstanceSummary instance)
        {
            tableLayoutPanel.SuspendLayout();
            tableLayoutPanel.Controls.Clear();
            tableLayoutPanel.RowCount = 0;

            if (instance != null)
            {
                lblHeader.Text = instance.Name;
                AddRow(UIResources.lblDescription, instance.ServerDescription);
                AddRow(UIResources.lblType, instance.InstanceType.ToString());
                AddRow(UIResources.lblStatus, instance.State.GetEnumText());
                AddRow(UIResources.lblVersion, instance.Version);
                AddRow(UIResources.lblDatabaseVersion, instance.DatabaseVersion.ToString());
                AddRow(UIResources.lblAccessUri, instance.AccessUri);
                AddRow(UIResources.lblInstallationPath, instance.InstallationPath);
                AddRow(UIResources.lblSchedulerStatus, instance.SchedulerState.GetEnumText());
            }
            else
            {
                lblHeader.Text = string.Empty;
            }

            tableLayoutPanel.ResumeLayout();
        }

        private void AddRow(string caption, string value)
        {
            var row = tableLayoutPanel.RowCount++;
            tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.AutoSize));
            tableLayoutPanel.Controls.Add(new LabelControl { Text = caption, AutoSize = true }, 0, row);
            tableLayoutPanel.Controls.Add(new LabelControl { Text = value ?? string.Empty, AutoSize = true }, 1, row);
        }
    }
}
