using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Daldevel.Images;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Properties;

namespace SOLROTIA.Console.UI.UserControls
{
    /// <summary>
    /// Wizard page shown when migrated licences still lack their JWT token: it lists the licences
    /// and takes the token of the selected one. The page is valid once every licence has a token;
    /// whether a token is genuine is judged later by the licence service, not here.
    /// </summary>
    public partial class UCAddMissingSerialJWT : UCBaseUniversalWizardPage
    {
        private readonly BindingList<DataSourceLicense> licenses = new BindingList<DataSourceLicense>();

        /// <summary>
        /// Set while the token box is filled from the selected licence, so that filling it is not
        /// taken for an edit.
        /// </summary>
        private bool showingToken;

        public UCAddMissingSerialJWT() : base("Add-Missing-JWT", UIResources.lblMissingLicenseJWTTokens, ImageResources.GetSvgLargeImage(SvgNames.SOLROTIA, ImagePaletteType.Color))
        {
            InitializeComponent();
            bindingSourceLicenses.DataSource = licenses;
        }

        /// <summary>
        /// The licences with the tokens entered on this page.
        /// </summary>
        public ICollection<DataSourceLicense> GetLicenses()
        {
            return licenses.ToList();
        }

        /// <summary>
        /// Null, before any migration ran, shows an empty list.
        /// </summary>
        public void SetLicenses(ICollection<DataSourceLicense> migratedLicenses)
        {
            licenses.Clear();
            foreach (var license in migratedLicenses ?? Enumerable.Empty<DataSourceLicense>())
            {
                licenses.Add(license);
            }

            ShowCurrentToken();
            CallDataChanged(true);
        }

        protected override bool ValidateData()
        {
            return licenses.All(license => !string.IsNullOrWhiteSpace(license.SerialJwt));
        }

        private void BindingSourceLicenses_CurrentChanged(object sender, EventArgs e)
        {
            ShowCurrentToken();
        }

        private void MemoToken_EditValueChanged(object sender, EventArgs e)
        {
            if (showingToken || bindingSourceLicenses.Current is not DataSourceLicense license)
            {
                return;
            }

            // Pasted tokens often carry a line break at the end.
            license.SerialJwt = memoToken.Text.Trim();
            // The grid reads the row again when it repaints.
            gcLicenses.Invalidate();
            CallDataChanged();
        }

        private void ShowCurrentToken()
        {
            showingToken = true;
            var license = bindingSourceLicenses.Current as DataSourceLicense;
            memoToken.Text = license?.SerialJwt ?? string.Empty;
            memoToken.Enabled = license != null;
            showingToken = false;
        }
    }
}
