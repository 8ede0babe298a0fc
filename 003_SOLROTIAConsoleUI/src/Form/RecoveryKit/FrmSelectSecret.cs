/*
 * Dialog that lists the recovery kit secret names in an Azure Key Vault and records the one the
 * user clicks. The constructor fetches the names synchronously with the given credentials, wraps
 * each in a Secret, and binds them to a one-column grid. A failed fetch shows an error and leaves
 * the grid empty. SelectedSecretName is updated on each row click and stays null until one
 * happens.
 */
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using SOLROTIA.Console.Common.Business.Helper;
using SOLROTIA.Console.UI.Business.Models;
using SOLROTIA.Console.UI.Form.Base;
using SOLROTIA.Console.UI.Helper;
using Daldevel.RemoteDesktopManager.Properties;
using Daldevel.Utils;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.XtraBars.Docking2010;
using SOLROTIA.Console.Common.Business.Manager;
using SOLROTIA.Console.UI.Localization;

namespace SOLROTIA.Console.UI.Form.RecoveryKit
{
    public partial class FrmSelectSecret : FrmBaseOkDialog
    {
        public FrmSelectSecret(string tenantId, string clientId, string clientSecret, string vaultUri)
        {
            // The vault is queried during construction, so the form is not returned until the
            // fetch finishes or fails.
            RefreshGridView(tenantId, clientId, clientSecret, vaultUri);
        }

        public string SelectedSecretName { get; set; }

        protected override void OnInitializingComponent()
        {
            base.OnInitializingComponent();
            InitializeComponent();

            HeaderText = UIResources.lblSecrets;
        }

        private List<string> GetSecretNames(string tenantId, string clientId, string clientSecret, string vaultUri)
        {
            List<string> secretNames;
            
            try
            {
                // Task.Run starts the async fetch on the thread pool, and .Result blocks the
                // calling thread until it ends; a failure comes out here as an exception and is
                // handled below.
                secretNames = Task.Run(AzureKeyVaultManager.Get(tenantId, clientId, clientSecret, vaultUri).GetAllRecoveryKitSecrets).Result;
            }
            catch (Exception e)
            {
                string message = RecoveryKitHelper.GetExceptionMessage(e);
                StringBuilder sb = new StringBuilder();
                sb.AppendLine(MsgResources.FailedToRetrieveSecretNamesFromAzureKeyVaultPleaseCheckYourCredentials);
                sb.AppendLine(string.Empty);
                sb.AppendLine($"{UIResources.lblDetails}:");
                sb.AppendLine($"{message}");

                // The message joins a fixed failure text, a blank line and the details taken from
                // the exception.
                MessageHelper.Error(this, sb.ToString(), true);
                // Returning an empty list lets the form still open, with no rows.
                return new List<string>();
            }

            return secretNames;
        }

        private void gridViewSecretNames_RowClick(object sender, RowClickEventArgs e)
        {
            // This is null when the current row is not a Secret or there is no current row.
            SelectedSecretName = (bindingSource.Current as Secret)?.Name;
        }
        
        private void RefreshGridView(string tenantId, string clientId, string clientSecret, string vaultUri)
        {
            List<string> loadData = GetSecretNames(tenantId, clientId, clientSecret, vaultUri);
            bindingSource.DataSource = loadData.Select(s => new Secret(s));
            gridViewSecretNames.RefreshData();
        }

        /// <summary>
        /// Wraps each name so that the grid's Name column, which is bound by field name, has a
        /// property to read.
        /// </summary>
        public class Secret
        {
            public Secret(string name)
            {
                Name = name;
            }

            public string Name { get; set; }
        }
    }
}
