using System;
using System.Linq;
using System.Threading.Tasks;
using DevExpress.XtraEditors;
using SOLROTIA.Console.Common.Business.Argument;
using SOLROTIA.Console.Common.Business.Database.Entities.Log;
using SOLROTIA.Console.Common.Business.Helper.Log;
using SOLROTIA.Console.Common.Business.Instance.Enums;
using SOLROTIA.Console.Common.Business.Manager;
using SOLROTIA.Console.UI.Form.Base;
using SOLROTIA.Console.UI.Helper;
using SOLROTIA.Console.UI.Models;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Properties;

namespace SOLROTIA.Console.UI.Form
{
    /// <summary>
    /// Shows the log lines the instance keeps in its database, newest first; Refresh reads them
    /// again.
    /// </summary>
    public partial class FrmSolrotiaServerLogs : FrmBaseDialog
    {
        private readonly string instanceId;
        private readonly InstanceType instanceType;
        private SimpleButton butRefresh;

        public FrmSolrotiaServerLogs(string instanceId, InstanceType instanceType)
        {
            this.instanceId = instanceId;
            this.instanceType = instanceType;
            HeaderText = UIResources.lblLatestServerLogs;
            CancelButtonCaption = UIResources.lblClose;
            Shown += async (sender, args) => await LoadLogs();
        }

        protected override void OnInitializingComponent()
        {
            base.OnInitializingComponent();
            InitializeComponent();
            HeaderLogo = ImageResources.GetSvgLargeImage("Logs");

            butRefresh = new SimpleButton
            {
                Name = "butRefresh",
                Text = UIResources.lblRefresh,
                MinimumSize = new System.Drawing.Size(75, 23),
                TabIndex = 1,
            };
            butRefresh.Click += async (sender, args) => await LoadLogs();
            AddToPanel(butRefresh);
        }

        /// <summary>
        /// The logs are read off the UI thread; an instance whose database cannot be read shows the
        /// error and no lines.
        /// </summary>
        private async Task LoadLogs()
        {
            butRefresh.Enabled = false;
            try
            {
                var command = new ServerViewLogsCommand(new ViewLogsArguments
                {
                    SOLROTIAPath = instanceId,
                    InstanceType = instanceType,
                    Filter = new LogFilter(),
                });

                var logs = await Task.Run(() => command.GetLogs(LogManager.GetLogger()).OrderByDescending(l => l.CreationDate).ToList());
                if (!IsDisposed)
                {
                    gridControlLogs.DataSource = logs;
                }
            }
            catch (Exception ex)
            {
                LogManager.GetLogger().LogError(ex);
                MessageHelper.Error(this, ex.Message, false);
            }
            finally
            {
                if (!IsDisposed)
                {
                    butRefresh.Enabled = true;
                }
            }
        }
    }
}
