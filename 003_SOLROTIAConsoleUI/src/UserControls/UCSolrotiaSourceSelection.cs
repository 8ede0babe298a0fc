/*
 * A WinForms user control that lets the user either download a release version, picked from a
 * release-type combo, or install from a local zip file. The constructor fills the combo from the
 * version repository. If that fails, the control records that the web is unreachable and disables
 * the version controls. Setting ZipPath decides which radio button is checked, and radio changes
 * switch whether the path box or the combo is enabled. Changes from the radio buttons, the combo
 * and the path box are all passed on through EditValueChanged.
 */
using System.ComponentModel;
using SOLROTIA.Console.Common;
using SOLROTIA.Console.Common.Business;
using SOLROTIA.Console.Common.Business.Action;
using SOLROTIA.Console.Common.Business.Manager;
using SOLROTIA.Console.UI.Controls;
using SOLROTIA.Console.UI.Form;
using SOLROTIA.Console.UI.Helper;
using Daldevel.RemoteDesktopManager.Properties;

namespace SOLROTIA.Console.UI.UserControls;

public partial class UCSolrotiaSourceSelection : System.Windows.Forms.UserControl
{
    public event EventHandler? EditValueChanged;

    public UCSolrotiaSourceSelection()
    {
        InitializeComponent();

        // This must run after InitializeComponent because it fills cbxReleaseType. If it fails,
        // CanAccessWeb becomes false, and the ZipPath setter later reads that.
        LoadAvailableVersion();

        butShowReleaseNotes.ToolTip = UIResources.lblShowReleaseNotes;
    }

    private bool CanAccessWeb { get; set; } = true;

    [Browsable(false)]
    public ReleaseType ReleaseType
    {
        get => cbxReleaseType.GetValue<ReleaseType>();
        set => cbxReleaseType.SetValue(value);
    }

    public bool ShowReleaseType
    {
        get => cbxReleaseType.Visible;
        set => cbxReleaseType.Visible = value;
    }

    public string? ZipPath
    {
        get
        {
            // Returns null whenever download mode is selected, even if the path box still holds
            // text from an earlier choice.
            if (!rbInstallFromZipFile.Checked)
            {
                return null;
            }

            return txtPathToZip.Text;
        }
        set
        {
            // When the version lookup failed, download stays selectable only if the hosting
            // FrmWizard skips validation.
            rbDownloadVersion.Enabled = CanAccessWeb || SkipValidation;

            // Zip mode is forced when download is disabled, even for a null value. Otherwise zip
            // mode is chosen only for a non-blank path, so "  " selects download.
            rbInstallFromZipFile.Checked = !rbDownloadVersion.Enabled || !string.IsNullOrWhiteSpace(value);
            rbDownloadVersion.Checked = !rbInstallFromZipFile.Checked;
            SetPathToZipValue(value);
            SetPathToZipState();
        }
    }

    /// <summary>
    /// Is false when the control has no parent form or its parent is not a FrmWizard.
    /// </summary>
    private bool SkipValidation => (ParentForm as FrmWizard)?.SkipValidation ?? false;

    /// <summary>
    /// Download mode always passes; zip mode passes only if the path names an existing file.
    /// </summary>
    public bool ValidateData()
    {
        if (rbDownloadVersion.Checked)
        {
            return true;
        }

        return !string.IsNullOrEmpty(txtPathToZip.Text) && System.IO.File.Exists(txtPathToZip.Text);
    }

    private static IEnumerable<(ReleaseType, string release)> GetAvailableVersion()
    {
        // The Latest entry always comes first. Another release type gets its own entry only when
        // its newest version number differs from Latest's, so a type that matches Latest is folded
        // into the Latest entry.
        var currentVersion = SOLROTIAVersionRepository.GetLatestVersion(ReleaseType.Latest);

        yield return (ReleaseType.Latest, $"{currentVersion.Version} - {GetReleaseTypeText(ReleaseType.Latest)}");

        foreach (ReleaseType ReleaseType in Enum.GetValues(typeof(ReleaseType)))
        {
            if (ReleaseType == ReleaseType.Latest)
            {
                continue;
            }

            var latestVersion = SOLROTIAVersionRepository.GetLatestVersion(ReleaseType);

            if (latestVersion.Version == currentVersion.Version)
            {
                continue;
            }

            yield return (ReleaseType, $"{latestVersion.Version} - {GetReleaseTypeText(ReleaseType)}");
        }
    }

    private void butShowReleaseNotes_Click(object? sender, EventArgs e)
    {
        SOLROTIAProductVersion? version = null;
        try
        {
            // If the lookup throws, version stays null, so the method returns after showing the
            // error.
            version = SOLROTIAVersionRepository.GetLatestVersion(ReleaseType);
        }
        catch (Exception err)
        {
            Common.Business.Manager.LogManager.GetLogger().LogError(err);
            MessageHelper.Error(ParentForm, MsgResources.UnableToReachUpdateServerSeeLogsForMoreInformation, false);
        }

        if (version is null)
        {
            return;
        }

        try
        {
            using var info = new FrmReleaseNotes(version.ReleaseNotesUrl);
            info.ShowDialog(this);
        }
        catch (Exception err)
        {
            Common.Business.Manager.LogManager.GetLogger().LogError(err);
            MessageHelper.Error(ParentForm, MsgResources.UnableToReachUpdateServerSeeLogsForMoreInformation, false);
        }
    }

    private void cbxReleaseType_EditValueChanged(object? sender, EventArgs e)
    {
        OnEditValueChanged(sender, e);
    }

    private void LoadAvailableVersion()
    {
        try
        {
            // GetAvailableVersion is a lazy iterator, so its repository calls and any exceptions
            // happen while FillCombo enumerates it, inside this try.
            cbxReleaseType.FillCombo(GetAvailableVersion());
        }
        catch (Exception err)
        {
            Common.Business.Manager.LogManager.GetLogger().LogError(err);
            CanAccessWeb = false;
            butShowReleaseNotes.Enabled = false;
            cbxReleaseType.Enabled = false;
        }
    }

    private void OnEditValueChanged(object? sender, EventArgs e)
    {
        EditValueChanged?.Invoke(sender, e);
    }

    private void RadioButton_CheckedChanged(object? sender, EventArgs e)
    {
        SetPathToZipState();
        // The combo is enabled only while download mode is checked.
        SetCbVersionState();

        OnEditValueChanged(sender, e);
    }

    private void SetCbVersionState()
    {
        cbxReleaseType.Enabled = rbDownloadVersion.Checked;
    }

    private void SetPathToZipState()
    {
        txtPathToZip.Enabled = rbInstallFromZipFile.Checked;
    }

    private void SetPathToZipValue(string? value)
    {
        txtPathToZip.Text = value;
        txtPathToZip.ToolTip = value;
    }

    private void TxtPathToZip_ButtonClick(object? sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
    {
        // Cancelling the dialog leaves the current path unchanged.
        if (ofdZipFile.ShowDialog(ParentForm) == System.Windows.Forms.DialogResult.OK)
        {
            SetPathToZipValue(ofdZipFile.FileName);
        }
    }

    private void TxtPathToZip_EditValuChanged(object? sender, EventArgs e)
    {
        OnEditValueChanged(sender, e);
    }

    internal static string GetReleaseTypeText(ReleaseType releaseType)
    {
        // A release type other than Latest or ExtendedMaintenance shows its enum name as written.
        return releaseType switch
        {
            ReleaseType.Latest => $"{UIResources.lblCurrent} ({UIResources.lblLatest})",
            ReleaseType.ExtendedMaintenance => UIResources.lblExtendedMaintenance ?? "",
            _ => $"{releaseType}"
        };
    }
}
