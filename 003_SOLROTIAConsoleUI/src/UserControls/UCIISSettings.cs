/*
 * Collects the IIS part of an install: the target website, the web application path, the
 * installation folder, the application pool, an access URI and security flags, all kept in the
 * shared InstallArguments held in the inherited parameters field. SetParameters fills the controls
 * from those arguments and UpdateParameters copies them back. CanMoveNext runs a chain of checks
 * that may show error or Yes/No dialogs. Edits are routed through Controls_EditValueChanged, which
 * raises the data-changed notice and calls UpdateControlState. That call re-derives the folder and
 * pool name from the website and application name, but only while the two sync flags show the user
 * has kept the derived defaults. The Create Website and Configure buttons open dialogs whose
 * results are written straight into parameters.
 */
using DevExpress.XtraEditors;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Properties;
using Daldevel.Utils;
using SOLROTIA.Console.Common.Business.Argument;
using SOLROTIA.Console.Common.Business.Helper;
using SOLROTIA.Console.Common.Business.Helper.IIS;
using SOLROTIA.Console.UI.Business.Managers;
using SOLROTIA.Console.UI.Form;
using SOLROTIA.Console.UI.Form.AccessUri;
using SOLROTIA.Console.UI.Form.ServerInstall;
using SOLROTIA.Console.UI.Helper;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace SOLROTIA.Console.UI.UserControls;

public partial class UCIISSettings : UCBaseWizardPage<InstallArguments>
{
    /// <summary>
    /// True when the selected website is one the install will create rather than an existing IIS
    /// site. It switches the create button's caption, and it lets RemoveNewWebsite drop that added
    /// combo entry once another site is selected.
    /// </summary>
    private bool createNewWebsite;
    /// <summary>
    /// Root physical path of the selected site, reread by InitializeInstallationFolder; it is the
    /// base of the default installation folder.
    /// </summary>
    private string currentWebsiteBasePhysicalPath;
    /// <summary>
    /// Stays true while the pool text equals GetDefaultAppPoolName, compared case-insensitively;
    /// only then does InitializeAppPoolName overwrite the text, so a name the user typed is kept.
    /// </summary>
    private bool appPoolIsSync = true;
    /// <summary>
    /// Same rule as appPoolIsSync, applied to the installation folder against
    /// GetDefaultWebAppPhysicalPath.
    /// </summary>
    private bool physicalPathIsSync = true;

    /// <summary>
    /// The dropdowns are filled from the IIS of this machine before any parameters are set, so the
    /// first UpdateControlState runs with parameters null and the security options hidden.
    /// </summary>
    public UCIISSettings() : base("IIS", UIResources.lblIISSettings, ImageResources.GetSvgLargeImage("SOLROTIA"))
    {
        InitializeComponent();

        InitializeWebsiteDropdown();
        InitializeApplicationPoolsDropDown();
        lblInfoAddBRAROVANAccessUri.Appearance.LinkColor = ThemeManager.ColorBlue;
        butAddAccessUris.Text = UIResources.lblBrowse;
        butAddAccessUris.ToolTip = UIResources.lblAccessUri;
        imgInformation.Image = ImageResources.GetSvgLargeImage("Information");
    }

    /// <summary>
    /// Unchecked Disable HTTPS gives "https"; checked gives "http".
    /// </summary>
    private string AccessUriProtocol => !chkDisableHttps.Checked
        ? Uri.UriSchemeHttps
        : Uri.UriSchemeHttp;

    /// <summary>
    /// Compared as a string with the parsed URI port in SetAccessUri to decide whether the port is
    /// written out.
    /// </summary>
    private string DefaultPort => AccessUriHelper.GetDefaultPort(AccessUriProtocol);

    /// <summary>
    /// With no parameters, a null version is passed on; the result decides whether the access URI
    /// controls are shown, required and validated.
    /// </summary>
    private bool IsAccessUriSupported => VersionHelper.IsAccessUriSupported(parameters?.InstallVersion);

    /// <summary>
    /// False when the page is not hosted in an FrmWizard.
    /// </summary>
    private bool SkipValidation => (ParentForm as FrmWizard)?.SkipValidation ?? false;

    /// <summary>
    /// The &amp;&amp; chain stops at the first failing check, so later dialogs are not shown.
    /// ValidateAccessUri is last and on success stores the built URI in parameters.AccessUri.
    /// </summary>
    public override bool CanMoveNext()
    {
        return base.CanMoveNext()
               && ValidateApplicationPoolName()
               && ValidateWebApp()
               && ValidatePhysicalPath()
               && ValidateAccessUri();
    }

    public string GetDefaultAppPoolName()
    {
        // A name of only "/" has length 1, so the pool falls back to the website name. For
        // example, "/solrotia" gives a pool from "/solrotia", while "/" on "Default Web Site" gives a pool
        // from "Default Web Site".
        return IISHelper.CleanApplicationPoolName(txtWebApplicationName.Text.Length > 1 ? txtWebApplicationName.Text : cbxWebsite.Text);
    }

    /// <summary>
    /// The website is added and selected before the application name, folder and pool are set,
    /// because their defaults are derived from cbxWebsite.Text and txtWebApplicationName.Text. A
    /// stored website name that IIS does not have marks it as a site still to be created.
    /// </summary>
    protected sealed override void SetParameters(InstallArguments installParameters)
    {
        base.SetParameters(installParameters);

        chkDisableConnectionStringEncryption.Checked = parameters?.DisableEncryptConfig ?? false;

        var disableHttps = parameters?.DisableHttps ?? false;
        chkDisableHttps.Checked = disableHttps;

        var enableCcn = parameters?.EnableClientCertificateNegotiation ?? false;
        chkEnableClientCertificateNegotiation.Checked = enableCcn;

        var websiteName = parameters?.WebsiteName;

        if (!string.IsNullOrWhiteSpace(websiteName))
        {
            AddWebsite(websiteName);
            cbxWebsite.SelectedItem = websiteName;
        }

        SetCreateNewWebsiteFlag(!string.IsNullOrWhiteSpace(websiteName) && !new IISHelper().WebsiteExists(websiteName));
        txtWebApplicationName.Text = parameters?.WebApplicationName;
        txtInstallationFolder.Text = !string.IsNullOrWhiteSpace(parameters?.SOLROTIAPath) ? parameters.SOLROTIAPath : GetDefaultWebAppPhysicalPath();
        cbxApplicationPool.Text = !string.IsNullOrWhiteSpace(parameters?.AppPoolName) ? parameters.AppPoolName : GetDefaultAppPoolName();
        SetAccessUri(parameters?.AccessUri);

        // Both flags are recomputed after every field is filled, so a stored folder or pool that
        // differs from its derived default is kept rather than replaced by UpdateControlState
        // below.
        physicalPathIsSync = GetDefaultWebAppPhysicalPath().Equals(txtInstallationFolder.Text, StringComparison.OrdinalIgnoreCase);
        appPoolIsSync = GetDefaultAppPoolName().Equals(cbxApplicationPool.Text, StringComparison.OrdinalIgnoreCase);

        CallDataChanged(true);
        UpdateControlState();
    }

    /// <summary>
    /// UpdateNewWebsiteParameters reads parameters.WebsiteName, so it must follow the line that
    /// assigns it.
    /// </summary>
    protected override void UpdateParameters()
    {
        if (parameters == null)
            return;

        parameters.DisableEncryptConfig = chkDisableConnectionStringEncryption.Checked;
        parameters.DisableHttps = chkDisableHttps.Checked;
        parameters.EnableClientCertificateNegotiation = chkEnableClientCertificateNegotiation.Checked;
        // Null when no website is selected.
        parameters.WebsiteName = cbxWebsite.SelectedItem?.ToString();
        UpdateNewWebsiteParameters();
        parameters.WebApplicationName = GetWepApplicationName();
        parameters.AppPoolName = cbxApplicationPool.EditValue?.ToString();
        parameters.SOLROTIAPath = txtInstallationFolder.Text;
    }

    /// <summary>
    /// SelectedIndex -1 means no website is chosen, as when IIS lists none. The host is mandatory
    /// only for versions that support an access URI.
    /// </summary>
    protected override bool ValidateData()
    {
        return cbxWebsite.SelectedIndex != -1
               && CheckMandatoryTextValues(txtWebApplicationName, txtInstallationFolder)
               && CheckMandatoryTextValues(cbxApplicationPool.Text)
               && (!IsAccessUriSupported || CheckMandatoryTextValues(txtAccessUriHost));
    }

    /// <summary>
    /// Returns the index of the name and adds it only if absent, so repeated calls with one name
    /// leave one entry.
    /// </summary>
    private int AddWebsite(string websiteName)
    {
        if (!cbxWebsite.Properties.Items.Contains(websiteName))
            return cbxWebsite.Properties.Items.Add(websiteName);

        return cbxWebsite.Properties.Items.IndexOf(websiteName);
    }

    /// <summary>
    /// The dialog gets a copy of the current list, or null when there is none, and whether HTTPS is
    /// required. Any result but OK leaves the list unchanged; OK replaces the whole list with the
    /// dialog's URLs.
    /// </summary>
    private void ButAddAccessUris_Click(object sender, EventArgs e)
    {
        using var frmAccessUris = new FrmAccessUris(parameters.AdditionalAccessUris?.ToList(), !chkDisableHttps.Checked);

        if (frmAccessUris.ShowDialog() != DialogResult.OK)
            return;

        parameters.AdditionalAccessUris = frmAccessUris.AccessUris.Select(x => x.Url)
                                                       .ToArray();
    }

    /// <summary>
    /// A password is required only when none is stored yet. If the dialog returns a null Password,
    /// the stored one is kept.
    /// </summary>
    private void ButConfigureAppPool_Click(object sender, EventArgs e)
    {
        using var frmConfigureAppPool = new FrmConfigureAppPool
        {
            SkipValidation = SkipValidation,
            IdentityType = parameters.AppPoolIdentityType,
            Username = parameters.AppPoolUserName,
            RequirePassword = string.IsNullOrWhiteSpace(parameters.AppPoolPassword)
        };

        if (frmConfigureAppPool.ShowDialog(ParentForm) != DialogResult.OK)
            return;

        parameters.AppPoolIdentityTypeString = frmConfigureAppPool.IdentityType.ToString();
        parameters.AppPoolUserName = frmConfigureAppPool.Username;

        if (frmConfigureAppPool.Password != null)
            parameters.AppPoolPassword = frmConfigureAppPool.Password;
    }

    /// <summary>
    /// When a new site is already planned, the dialog is prefilled with its stored values, so the
    /// button edits it; its caption reads update in that case. The pool name is derived from the
    /// site name only on first creation, not on later edits. The flag is then set, the name is
    /// added and selected, and all the site fields are copied into parameters.
    /// </summary>
    private void ButCreateWebsite_Click(object sender, EventArgs e)
    {
        using var frmCreateWebsite = new FrmCreateWebsite
        {
            SkipValidation = SkipValidation
        };

        if (createNewWebsite)
        {
            frmCreateWebsite.WebsiteName = parameters.WebsiteName;
            frmCreateWebsite.Protocol = parameters.WebsiteProtocol;
            frmCreateWebsite.IpAddress = parameters.WebsiteIpAddress;
            frmCreateWebsite.Port = parameters.WebsitePort;
            frmCreateWebsite.HostName = parameters.WebsiteHostName;
            frmCreateWebsite.CertificateThumbprint = parameters.WebsiteCertificateThumbprint;
        }

        if (frmCreateWebsite.ShowDialog(ParentForm) != DialogResult.OK)
            return;

        if (!createNewWebsite)
        {
            cbxApplicationPool.EditValue = IISHelper.CleanApplicationPoolName(frmCreateWebsite.WebsiteName);
        }

        SetCreateNewWebsiteFlag(true);

        cbxWebsite.SelectedIndex = AddWebsite(frmCreateWebsite.WebsiteName);

        parameters.WebsiteName = frmCreateWebsite.WebsiteName;
        parameters.WebsiteProtocol = frmCreateWebsite.Protocol;
        parameters.WebsiteIpAddress = frmCreateWebsite.IpAddress;
        parameters.WebsitePort = frmCreateWebsite.Port;
        parameters.WebsiteHostName = frmCreateWebsite.HostName;
        parameters.WebsiteCertificateThumbprint = frmCreateWebsite.CertificateThumbprint;

        CallDataChanged();
        UpdateControlState();
    }

    /// <summary>
    /// The helper checks the chosen protocol against whether HTTPS is required, and through the
    /// callback it may replace the combo text.
    /// </summary>
    private void cbxAccessUriProtocol_EditValueChanged(object sender, EventArgs e)
    {
        AccessUriHelper.ValidateProtocol(ParentForm, !chkDisableHttps.Checked, cbxAccessUriProtocol.Text, protocol =>
        {
            cbxAccessUriProtocol.Text = protocol;
        });
    }

    /// <summary>
    /// Configure is enabled only when no IIS pool of that name exists, so identity settings can be
    /// set only for a pool not yet in IIS.
    /// </summary>
    private void CbxApplicationPool_EditValueChanged(object sender, EventArgs e)
    {
        appPoolIsSync = GetDefaultAppPoolName().Equals(cbxApplicationPool.Text, StringComparison.OrdinalIgnoreCase);
        butConfigure.Enabled = !new IISHelper().ApplicationPoolExists(cbxApplicationPool.Text);

        Controls_EditValueChanged(sender, e);
    }

    /// <summary>
    /// The protocol combo is reset to match the checkbox before the shared refresh runs.
    /// </summary>
    private void ChkDisableHttps_EditValueChanged(object sender, EventArgs e)
    {
        cbxAccessUriProtocol.Text = AccessUriProtocol;
        Controls_EditValueChanged(sender, e);
    }

    /// <summary>
    /// Shared refresh: the data-changed notice is raised first, then dependent fields and
    /// visibility are re-derived.
    /// </summary>
    private void Controls_EditValueChanged(object sender, EventArgs e)
    {
        CallDataChanged();
        UpdateControlState();
    }

    private string GetDefaultWebAppPhysicalPath()
    {
        // The leading slash is trimmed so the name joins as a subfolder. A base of
        // C:\inetpub\wwwroot and the name "/solrotia" give C:\inetpub\wwwroot\solrotia. The name "/" adds no
        // subfolder.
        return FileUtils.Combine(currentWebsiteBasePhysicalPath, txtWebApplicationName.Text.TrimStart('/'));
    }

    private string GetWepApplicationName()
    {
        // IIS application paths are stored with a leading slash, so "solrotia" becomes "/solrotia" and
        // "/solrotia" stays unchanged.
        return !txtWebApplicationName.Text.StartsWith("/")
            ? "/" + txtWebApplicationName.Text
            : txtWebApplicationName.Text;
    }

    /// <summary>
    /// The pool combo keeps its text editor, so a name not in this list can still be typed.
    /// </summary>
    private void InitializeApplicationPoolsDropDown()
    {
        cbxApplicationPool.Properties.Items.Clear();
        cbxApplicationPool.Properties.Items.AddRange(new IISHelper().GetApplicationPoolNames().ToArray());
    }

    private void InitializeAppPoolName()
    {
        if (!appPoolIsSync)
            return;

        cbxApplicationPool.Text = GetDefaultAppPoolName();
    }

    /// <summary>
    /// The site root is reread even when the folder is not synced, so
    /// TxtInstallationFolder_EditValueChanged compares against the current site's root.
    /// </summary>
    private void InitializeInstallationFolder()
    {
        currentWebsiteBasePhysicalPath = new IISHelper().GetVirtualDirectoryPhysicalPath(cbxWebsite.Text, "/", "/");

        if (!physicalPathIsSync)
            return;

        txtInstallationFolder.Text = GetDefaultWebAppPhysicalPath();
    }

    /// <summary>
    /// When IIS lists no sites, nothing is selected and ValidateData fails on SelectedIndex -1.
    /// </summary>
    private void InitializeWebsiteDropdown()
    {
        cbxWebsite.Properties.Items.Clear();
        cbxWebsite.Properties.Items.AddRange(new IISHelper().GetSites().Select(s => s.Name).ToArray());

        if (cbxWebsite.Properties.Items.Count > 0)
        {
            cbxWebsite.SelectedIndex = 0;
            InitializeInstallationFolder();
            CallDataChanged();
            UpdateControlState();
        }
    }

    private void lblInfoAddBRAROVANAccessUri_HyperlinkClick(object sender, DevExpress.Utils.HyperlinkClickEventArgs e)
    {
        lblInfoAddBRAROVANAccessUri.LinkVisited = true;
        AccessUriHelper.OpenAccessUriDocumentationLink();
    }

    /// <summary>
    /// Security options show only when parameters exist and either the existing database has no app
    /// settings or a SQL migration is under way.
    /// </summary>
    private void ManageExistingDatabaseDependantControlState()
    {
        var showSecurityControl = parameters != null && (!parameters.ExistingDatabaseHasAppSettings || parameters.IsSqlMigration);

        lblSecurity.Visible = showSecurityControl;
        chkDisableHttps.Visible = showSecurityControl;
        chkDisableConnectionStringEncryption.Visible = showSecurityControl;
    }

    /// <summary>
    /// The entry for the planned site is left alone while it is still selected.
    /// </summary>
    private void RemoveNewWebsite()
    {
        if (createNewWebsite)
        {
            if (!(cbxWebsite.EditValue?.Equals(parameters.WebsiteName) ?? false))
            {
                cbxWebsite.Properties.Items.RemoveAt(cbxWebsite.Properties.Items.IndexOf(parameters.WebsiteName));
            }
        }
    }

    private void SetAccessUri(string accessUri)
    {
        if (!IsAccessUriSupported)
            return;

        var isValid = Uri.TryCreate(accessUri, UriKind.Absolute, out var url);

        cbxAccessUriProtocol.Text = isValid ? url.Scheme : AccessUriProtocol;
        txtAccessUriHost.Text = isValid ? url.Host + GetPort() + url.AbsolutePath : string.Empty;
        return;

        string GetPort()
        {
            return url.Port.ToString() != DefaultPort
                ? ":" + url.Port
                : string.Empty;
        }
    }

    private void SetCreateNewWebsiteFlag(bool flag)
    {
        createNewWebsite = flag;
        butCreateNewWebsite.Text = flag ? UIResources.lblUpdateWebsite : UIResources.lblCreateWebsite;
    }

    private void TxtInstallationFolder_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
    {
        if (InstallationFolderDialog.ShowDialog(ParentForm) == DialogResult.OK)
        {
            txtInstallationFolder.Text = InstallationFolderDialog.SelectedPath;
            CallDataChanged();
        }
    }

    /// <summary>
    /// A folder different from the derived default stops automatic updates; typing the default back
    /// resumes them.
    /// </summary>
    private void TxtInstallationFolder_EditValueChanged(object sender, EventArgs e)
    {
        physicalPathIsSync = GetDefaultWebAppPhysicalPath().Equals(txtInstallationFolder.Text, StringComparison.OrdinalIgnoreCase);

        Controls_EditValueChanged(sender, e);
    }

    /// <summary>
    /// A blank name is replaced by "/", the site root.
    /// </summary>
    private void TxtWebApplicationName_EditValueChanged(object sender, EventArgs e)
    {
        if (string.IsNullOrWhiteSpace(txtWebApplicationName.Text))
            txtWebApplicationName.Text = "/";

        Controls_EditValueChanged(sender, e);
    }

    /// <summary>
    /// For a site not yet in IIS, the name is fixed at "/" and cannot be edited, so the application
    /// goes at the root of the new site.
    /// </summary>
    private void UpdateApplicationNameState()
    {
        txtWebApplicationName.Enabled = new IISHelper().WebsiteExists(cbxWebsite.Text);

        if (!txtWebApplicationName.Enabled)
        {
            txtWebApplicationName.Text = "/";
        }
    }

    /// <summary>
    /// The folder and pool are re-derived first, from the current site and name. The protocol list
    /// is https alone unless HTTPS is disabled, then https and http.
    /// </summary>
    private void UpdateControlState()
    {
        InitializeInstallationFolder();
        InitializeAppPoolName();
        RemoveNewWebsite();
        ManageExistingDatabaseDependantControlState();
        UpdateApplicationNameState();

        tableLayoutPanelAccessUri.Visible = IsAccessUriSupported;
        lblAccessUri.Visible = IsAccessUriSupported;
        pnlInformation.Visible = IsAccessUriSupported;

        var protocols = !chkDisableHttps.Checked ? new List<string> { Uri.UriSchemeHttps } : new List<string> { Uri.UriSchemeHttps, Uri.UriSchemeHttp };
        cbxAccessUriProtocol.Properties.Items.Clear();
        cbxAccessUriProtocol.Properties.Items.AddRange(protocols);
    }

    /// <summary>
    /// When the stored site name is not in IIS, the new-site flag and its creation fields are kept.
    /// Otherwise the flag is cleared and the creation fields are reset, the port to -1.
    /// </summary>
    private void UpdateNewWebsiteParameters()
    {
        if (!string.IsNullOrWhiteSpace(parameters.WebsiteName) && !new IISHelper().WebsiteExists(parameters.WebsiteName))
        {
            SetCreateNewWebsiteFlag(true);
            return;
        }

        SetCreateNewWebsiteFlag(false);

        parameters.WebsiteIpAddress = null;
        parameters.WebsiteProtocol = null;
        parameters.WebsitePort = -1;
        parameters.WebsiteHostName = null;
    }

    /// <summary>
    /// On success the callback stores the built URI in parameters.AccessUri.
    /// </summary>
    private bool ValidateAccessUri()
    {
        return !IsAccessUriSupported || AccessUriHelper.ValidateAccessUri(ParentForm, cbxAccessUriProtocol.Text, txtAccessUriHost.Text, txtWebApplicationName.Text, uriResult => parameters.AccessUri = uriResult);
    }

    /// <summary>
    /// One forbidden character is enough to fail; the message lists all of them.
    /// </summary>
    private bool ValidateApplicationPoolName()
    {
        var invalidCharacters = IISHelper.InvalidApplicationPoolNameCharacters;
        var applicationPoolName = cbxApplicationPool.Text;

        if (invalidCharacters.Any(c => applicationPoolName.Contains(c)))
        {
            MessageHelper.Error(ParentForm, string.Format(MsgResources.TheSpecifiedApplicationPoolNameCannotContainTheFollowingCharacterX, string.Join(", ", invalidCharacters)));
            return false;
        }

        return true;
    }

    /// <summary>
    /// ValidatePhysicalPath passes the result of FileUtils.GetFullPath; a null result is reported
    /// as invalid characters.
    /// </summary>
    private bool ValidateInstallationPath(string fullPath)
    {
        if (fullPath != null)
            return true;

        MessageHelper.Error(ParentForm, MsgResources.TheSpecifiedInstallationFolderContainsInvalidCharacters);
        return false;
    }

    /// <summary>
    /// Fails when the helper reports that the target and the console's parent folder overlap.
    /// </summary>
    private bool ValidatePathDoesntIncludeConsole(string fullPath)
    {
        if (FileHelper.AreDirectoriesOverlapping(AssemblyHelper.ParentFolder, fullPath))
        {
            MessageHelper.Error(ParentForm, string.Format(MsgResources.YouCannotInstallTheServerOverTheServerConsoleX, AssemblyHelper.ParentFolder));
            return false;
        }

        return true;
    }

    /// <summary>
    /// Passes when the folder is missing or empty; otherwise the user must answer Yes to copy into
    /// it.
    /// </summary>
    private bool ValidatePathIsEmpty(string fullPath)
    {
        return !System.IO.Directory.Exists(fullPath)
               || !System.IO.Directory.EnumerateFileSystemEntries(fullPath).Any()
               || MessageHelper.Confirmation(ParentForm, string.Format(MsgResources.XIsNotEmptyDoYouStillWantToCopyInstallationFilesToThisPath, fullPath)) == DialogResult.Yes;
    }

    /// <summary>
    /// Passes when no IIS entry uses the path, or when an entry with this site and application name
    /// at virtual path "/" uses it; otherwise the user must confirm.
    /// </summary>
    private bool ValidatePathIsNotUsedByAnotherWebsite(string siteName, string appName, string fullPath)
    {
        var usages = new IISHelper().GetPhysicalPathUsage(fullPath);
        return usages.Length == 0
               || usages.Any(u => u.SiteName == siteName && u.AppName == appName && u.VirtualPath == "/")
               || MessageHelper.Confirmation(ParentForm, string.Format(MsgResources.XIsUsedByAnotherWebApplictionDoYouStillWantToCopyTheInstallationFileToThisPath, fullPath)) == DialogResult.Yes;
    }

    /// <summary>
    /// The checks run in order and stop at the first failure, so the two confirmation prompts
    /// appear only for a path that passed the error checks.
    /// </summary>
    private bool ValidatePhysicalPath()
    {
        string fullPath = FileUtils.GetFullPath(txtInstallationFolder.Text);

        return ValidateInstallationPath(fullPath)
               && ValidatePathDoesntIncludeConsole(fullPath)
               && ValidatePathIsNotUsedByAnotherWebsite(cbxWebsite.Text, txtWebApplicationName.Text, fullPath)
               && ValidatePathIsEmpty(fullPath);
    }

    /// <summary>
    /// Leading slashes are stripped before the character check. An existing application at the same
    /// site and path needs a Yes to be replaced; the message joins them as, for example, "Default
    /// Web Site/solrotia".
    /// </summary>
    private bool ValidateWebApp()
    {
        var invalidCharacters = IISHelper.InvalidApplicationNameCharacters;
        var webApplicationName = txtWebApplicationName.Text.TrimStart('/');

        if (invalidCharacters.Any(c => webApplicationName.Contains(c)))
        {
            MessageHelper.Error(ParentForm, string.Format(MsgResources.TheSpecifiedWebApplicationNameCannotContainTheFollowingCharacterX, string.Join(", ", invalidCharacters)));
            return false;
        }

        if (!new IISHelper().ApplicationExist(cbxWebsite.Text, txtWebApplicationName.Text))
            return true;

        return MessageHelper.Confirmation(ParentForm, string.Format(MsgResources.ThereIsAlreadyAWebApplicationDefineAtXInIISDoYouWantToReplaceIt, cbxWebsite.Text + txtWebApplicationName.Text)) == DialogResult.Yes;
    }
}
