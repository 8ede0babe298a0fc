using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Properties;
using SOLROTIA.Console.Common.Business;
using SOLROTIA.Console.Common.Business.Argument;
using SOLROTIA.Console.Common.Business.Helper;
using SOLROTIA.Console.Common.Business.Instance.Enums;
using SOLROTIA.Console.Common.Business.Response;
using SOLROTIA.Console.Common.Business.Response.Interfaces;
using SOLROTIA.Console.UI.Enums;
using SOLROTIA.Console.UI.Form.AccessUri;
using SOLROTIA.Console.UI.Form.Base;
using SOLROTIA.Console.UI.Helper;
using SOLROTIA.Console.UI.Models;

namespace SOLROTIA.Console.UI.Form.Instances.Edit;

/// <summary>
/// Edits an instance's settings (name, description, release type, security options and access
/// URIs) and saves them with the instance modify action. Only the values the user changed are
/// handed in as given, so the action leaves the others as they are.
/// </summary>
public partial class FrmEditInstance : FrmBaseCommandDialog
{
    private readonly IInstanceDetailed instance;
    private string accessUri;
    private string[] additionalAccessUris;

    public FrmEditInstance(IInstanceDetailed instance)
    {
        this.instance = instance;
        HeaderText = $"{UIResources.lblEdit}: {instance.Name}";
        HideMnuSaveResponseFileButton();

        cbxReleaseType.FillCombo((ReleaseType.Current, UIResources.lblCurrent), (ReleaseType.Beta, UIResources.lblBeta), (ReleaseType.LTS, UIResources.lblExtendedMaintenance));

        txtName.Text = instance.Name;
        txtDescription.Text = instance.ServerDescription;
        cbxReleaseType.SetValue(instance.ReleaseType);
        chkShowNewVersionIndicator.Checked = instance.ShowNewVersionIndicator;
        chkForceHttps.Checked = instance.ForceHttps;
        chkEncryptConfiguration.Checked = instance.EncryptConfiguration;
        chkCustomAuthentication.Checked = instance.AuthenticationWithMembership;
        chkClientCertificateNegotiation.Checked = instance.EnableClientCertificateNegotiation;
        SetAccessUris(instance.AccessUri, instance.AdditionalAccessUris);

        // Instances older than the access URI feature keep no such setting.
        var accessUriSupported = VersionHelper.IsAccessUriSupported(instance.Version);
        lblAccessUri.Visible = txtAccessUri.Visible = accessUriSupported;
        lblAdditionalAccessUris.Visible = txtAdditionalAccessUris.Visible = accessUriSupported;
    }

    protected override IConsoleCommand GetConsoleCommand()
    {
        var arguments = new InstanceArguments
        {
            Instance = instance.Id,
            InstanceType = instance.InstanceType,
            SOLROTIAPath = instance.InstallationPath
        };

        Set(arguments.Name, instance.Name, txtName.Text);
        Set(arguments.ServerDescription, instance.ServerDescription, txtDescription.Text);
        Set(arguments.ReleaseType, instance.ReleaseType.ToString(), cbxReleaseType.GetValue<ReleaseType>().ToString());
        Set(arguments.ShowNewVersionIndicator, instance.ShowNewVersionIndicator, chkShowNewVersionIndicator.Checked);
        Set(arguments.ForceHttps, instance.ForceHttps, chkForceHttps.Checked);
        Set(arguments.EncryptConfiguration, instance.EncryptConfiguration, chkEncryptConfiguration.Checked);
        Set(arguments.AuthenticationWithMembership, instance.AuthenticationWithMembership, chkCustomAuthentication.Checked);
        Set(arguments.EnableClientCertificateNegotiation, instance.EnableClientCertificateNegotiation, chkClientCertificateNegotiation.Checked);
        Set(arguments.AccessUri, instance.AccessUri, accessUri);
        Set(arguments.AdditionalAccessUris, instance.AdditionalAccessUris, additionalAccessUris, (a, b) => (a ?? Array.Empty<string>()).SequenceEqual(b ?? Array.Empty<string>()));

        if (instance is KestrelInstanceDetailed kestrel)
        {
            // A Kestrel instance rewrites its whole listener section on save, so its current
            // listener and certificate are handed on unchanged (not as given, which would redo the
            // certificate's access rights).
            arguments.KestrelInternalUrl.Value = kestrel.HttpListenerUri;
            arguments.CertificateLocation.Value = kestrel.StoreCertificateLocation;
            arguments.CertificateStore.Value = kestrel.StoreCertificateStore;
            arguments.CertificateSubject.Value = kestrel.StoreCertificateSubject;
            arguments.CertificateThumbprint.Value = kestrel.InstalledCertificate?.Thumbprint;
            arguments.AllowInvalidCertificate.Value = kestrel.AllowInvalidCertificate;
        }

        return ConsoleCommandFactory.Get(CLICommand.ServerEditInstance, arguments);
    }

    protected override void OnInitializingComponent()
    {
        base.OnInitializingComponent();
        InitializeComponent();
    }

    protected override bool ValidateBeforeCommand()
    {
        if (string.IsNullOrWhiteSpace(txtName.Text))
        {
            MessageHelper.Error(this, MsgResources.TheNameParameterIsInvalid, false);
            return false;
        }

        return true;
    }

    /// <summary>
    /// The current value always travels; the new one counts as given only when it differs.
    /// </summary>
    private static void Set<T>(InstanceArgument<T> argument, T current, T edited, Func<T, T, bool> equals = null)
    {
        argument.Value = current;
        argument.ImportArg(!(equals ?? EqualityComparer<T>.Default.Equals)(current, edited), edited);
    }

    private void SetAccessUris(string uri, string[] uris)
    {
        accessUri = uri;
        additionalAccessUris = uris;
        txtAccessUri.Text = uri;
        txtAdditionalAccessUris.Text = string.Join(", ", uris ?? Array.Empty<string>());
    }

    private void TxtAccessUri_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
    {
        // A stored value that is not an absolute URI is offered as empty.
        var current = Uri.IsWellFormedUriString(accessUri, UriKind.Absolute) ? accessUri : string.Empty;
        using var frm = new FrmAccessUriEdit(chkForceHttps.Checked, current);

        if (frm.ShowDialog(this) == DialogResult.OK && !string.IsNullOrEmpty(frm.AccessUri))
        {
            SetAccessUris(frm.AccessUri, additionalAccessUris);
        }
    }

    private void TxtAdditionalAccessUris_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
    {
        using var frm = new FrmAccessUris(additionalAccessUris?.ToList(), chkForceHttps.Checked);

        if (frm.ShowDialog(this) == DialogResult.OK)
        {
            SetAccessUris(accessUri, frm.AccessUris.Select(x => x.Url).ToArray());
        }
    }
}
