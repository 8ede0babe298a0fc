/*
 * Shows one page of an install wizard where the user picks the Windows service account: either a
 * predefined ServiceAccount chosen from a combo, or a custom user with a password typed twice.
 * SetParameters copies a KestrelAdvancedInstallArguments object into the controls, and
 * UpdateParameters writes the controls back into it. Every edit and radio toggle calls
 * CallDataChanged. CanMoveNext lets the wizard advance only when the chosen mode is complete and,
 * for a custom user, both password boxes match.
 */
using SOLROTIA.Console.Common.Business.Argument;
using SOLROTIA.Console.UI.Helper;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Properties;
using System;
using System.ServiceProcess;

namespace SOLROTIA.Console.UI.UserControls;

public partial class UCKestrelServiceSettings : UCBaseWizardPage<KestrelAdvancedInstallArguments>
{
    public UCKestrelServiceSettings()
        : base(
            "Daldevel-Server-Service",
            "Daldevel Server Service configuration",
            ImageResources.GetSvgLargeImage("SOLROTIA"))
    {
        InitializeComponent();

        KestrelServiceConfigurationInformations.Text = MsgResources.KestrelServiceConfigurationInformations;

        // Both radio buttons share RadioGroupIndex 1, so checking this one clears the other; it
        // also fires RBAccounts_CheckedChanged, which enables the combo.
        rbPredefinedAccount.Checked = true;

        ComboHelper.FillEnumCombo(cbxPredefinedAccount, ServiceAccount.LocalService, ServiceAccount.User);

        UpdateParameters();
    }

    public ServiceAccount ApplicationServiceAccount
    {
        get
        {
            if (rbThisAccount.Checked)
                return ServiceAccount.User;

            // The combo value comes back as its enum name through PredefinedAccount and is parsed
            // again here.
            return (ServiceAccount)Enum.Parse(typeof(ServiceAccount), this.PredefinedAccount);
        }
    }

    public bool IsCustomAccount
    {
        get => rbThisAccount.Checked;
        set => rbThisAccount.Checked = value;
    }

    public bool IsPredefinedAccount
    {
        get => rbPredefinedAccount.Checked;
        set => rbPredefinedAccount.Checked = value;
    }

    public string PredefinedAccount
    {
        get => ComboHelper.GetValue<ServiceAccount>(cbxPredefinedAccount).ToString();
        // A null value falls back to "LocalService".
        set => ComboHelper.SetValue(cbxPredefinedAccount, (ServiceAccount)Enum.Parse(typeof(ServiceAccount), value ?? "LocalService"));
    }

    public string ServiceAccountPassword
    {
        get => txtPassword.Text;
        set => txtPassword.Text = value;
    }

    public string ServiceAccountUsername
    {
        get => txtUserName.Text;
        set => txtUserName.Text = value;
    }

    public override bool CanMoveNext()
    {
        // The && chain stops at the first false, so the mismatch dialog in ValidatePassword
        // appears only after ValidateData has passed.
        return base.CanMoveNext() && ValidateData() && ValidatePassword();
    }

    protected override void SetParameters(KestrelAdvancedInstallArguments parameters)
    {
        base.SetParameters(parameters);

        // The account type is a string: "User" picks the custom account, and any other value must
        // parse as a ServiceAccount name.
        if (parameters?.KestrelServiceAccountType == "User")
        {
            rbThisAccount.Checked = true;
            txtUserName.EditValue = this.parameters?.KestrelServiceAccountUsername;
            txtPassword.EditValue = this.parameters?.KestrelServiceAccountPassword;
            txtConfirmPassword.EditValue = txtPassword.EditValue;
        }
        else
        {
            rbPredefinedAccount.Checked = true;
            cbxPredefinedAccount.EditValue = (ServiceAccount)Enum.Parse(typeof(ServiceAccount),
                this.parameters?.KestrelServiceAccountType ?? ServiceAccount.LocalService.ToString());
        }

        // The "User" branch leaves the combo untouched, so it is set to its first entry when
        // nothing is selected.
        if (cbxPredefinedAccount.SelectedIndex < 0)
            cbxPredefinedAccount.SelectedIndex = 0;

        CallDataChanged(this.parameters != null);
    }

    protected override void UpdateParameters()
    {
        if (parameters == null)
            return;

        parameters.KestrelServiceAccountType = GetServiceAccountString();
        // In predefined mode the username and password are written as null, so credentials from an
        // earlier custom entry are not kept.
        parameters.KestrelServiceAccountUsername = rbThisAccount.Checked ? txtUserName.Text : null;
        parameters.KestrelServiceAccountPassword = rbThisAccount.Checked ? txtPassword.Text : null;
    }

    protected override bool ValidateData()
    {
        return rbPredefinedAccount.Checked ? cbxPredefinedAccount.EditValue != null : !string.IsNullOrWhiteSpace(txtUserName.Text) && !string.IsNullOrWhiteSpace(txtPassword.Text);
    }

    private void Controls_EditValueChanged(object sender, EventArgs e)
    {
        CallDataChanged();
    }

    private string GetServiceAccountString()
    {
        return rbPredefinedAccount.Checked ? ComboHelper.GetValue<ServiceAccount>(cbxPredefinedAccount).ToString() : "User";
    } 
    private void RBAccounts_CheckedChanged(object sender, EventArgs e)
    {
        // The combo is editable only in predefined mode; the username and password boxes stay
        // enabled in either mode.
        cbxPredefinedAccount.Enabled = rbPredefinedAccount.Checked;
        Controls_EditValueChanged(sender, e);
    }

    private bool ValidatePassword()
    {
        if (rbThisAccount.Checked && txtPassword.Text != txtConfirmPassword.Text)
        {
            MessageHelper.Error(ParentForm, MsgResources.PasswordConfirmationDoesntMatch, false);
            return false;
        }

        return true;
    }
}
