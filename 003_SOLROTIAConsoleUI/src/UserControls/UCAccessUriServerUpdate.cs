/*
 * Wizard page for a server upgrade that collects the main access URI as a protocol choice plus
 * host text, and optional additional URIs from a dialog. SetAccessUri reads ForceHttps to fill the
 * protocol box, so ForceHttps should be set before it is called. Protocol edits go through
 * AccessUriHelper.ValidateProtocol. CanMoveNext requires both the base check and ValidateAccessUri
 * to pass. ValidateAccessUri hands the helper a callback that stores its result in
 * parameters.AccessUri.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Net.NetworkInformation;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Daldevel.Images;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Properties;
using SOLROTIA.Console.Common.Business;
using SOLROTIA.Console.Common.Business.Argument;
using SOLROTIA.Console.UI.Business.Managers;
using SOLROTIA.Console.UI.Helper;

namespace SOLROTIA.Console.UI.UserControls;

public partial class UCAccessUriServerUpdate : UCServerUpgradePage
{
    public UCAccessUriServerUpdate() : base("Add-Access-Uri",
        UIResources.lblBRAROVANAccessUri, ImageResources.GetSvgLargeImage("SOLROTIA", ImagePaletteType.Origin))
    {
        InitializeComponent();

        lblInfoAddBRAROVANAccessUri.Appearance.LinkColor = ThemeManager.ColorBlue;
        imgInformation.Image = ImageResources.GetSvgLargeImage("Information", ImagePaletteType.TabOrange);
        butAddAccessUris.Text = UIResources.lblBrowse;
        butAddAccessUris.ToolTip = UIResources.lblAccessUri;
    }
    public bool ForceHttps
    {
        get;
        set;
    }

    public string? WebApplicationName
    {
        get;
        set;
    }

    /// <summary>
    /// ForceHttps true yields "https" and false yields "http"; SetAccessUri preselects this value
    /// in the protocol box.
    /// </summary>
    private string AccessUriProtocol => ForceHttps ? Uri.UriSchemeHttps : Uri.UriSchemeHttp;


    public override bool CanMoveNext()
    {
        return base.CanMoveNext() && ValidateAccessUri();
    }

    public void SetAccessUri(string dnsName)
    {
        cbxAccessUriProtocol.Text = AccessUriProtocol;
        // Keeps any text already entered, so dnsName fills the box only while it is empty and
        // repeated calls do not overwrite user input.
        textEditAccessUri.Text = string.IsNullOrEmpty(textEditAccessUri.Text) ? dnsName : textEditAccessUri.Text;
        // With ForceHttps the list holds only https, otherwise https and http; it replaces the
        // pair the designer put in the box.
        List<string> usableList = ForceHttps ? new() { Uri.UriSchemeHttps } : new() { Uri.UriSchemeHttps, Uri.UriSchemeHttp };

        cbxAccessUriProtocol.Properties.Items.Clear();
        cbxAccessUriProtocol.Properties.Items.AddRange(usableList);
    }

    protected sealed override void SetParameters(UpgradeArguments upgradeParameters)
    {
        base.SetParameters(upgradeParameters);
        CallDataChanged(true);
    }

    protected override void UpdateParameters()
    {
        if (parameters is null)
        {
            return;
        }
    }

    protected override bool ValidateData()
    {
        // Only the URI text is checked as mandatory; the protocol always comes from the combo box.
        return CheckMandatoryTextValues(new[]
        {
            textEditAccessUri.Text
        });
    }

    private void butAddAccessUris_Click(object sender, EventArgs e)
    {
        // ToList gives the dialog a new list built from the current array, or null when no
        // additional URIs are set yet.
        List<string>? uris = parameters.AdditionalAccessUris?.ToList();
        using SOLROTIA.Console.UI.Form.AccessUri.FrmAccessUris frm = new(uris, ForceHttps);
        // Cancelling the dialog leaves AdditionalAccessUris unchanged.
        if (frm.ShowDialog() != DialogResult.OK)
        {
            return;
        }

        // The whole array is replaced by the URLs the dialog returns, not merged with the old
        // ones.
        parameters.AdditionalAccessUris = frm.AccessUris.Select(x => x.Url).ToArray();
    }

    private void cbxAccessUriProtocol_EditValueChanged(object sender, EventArgs e)
    {
        // The callback lets the helper write a protocol of its choosing back into the box.
        Helper.AccessUriHelper.ValidateProtocol(ParentForm, ForceHttps, cbxAccessUriProtocol.Text,
            (protocol) => cbxAccessUriProtocol.Text = protocol);
    }

    private void Controls_EditValueChanged(object sender, EventArgs e)
    {
        CallDataChanged();
    }

    private void lblInfoAddBRAROVANAccessUri_HyperlinkClick(object sender, DevExpress.Utils.HyperlinkClickEventArgs e)
    {
        lblInfoAddBRAROVANAccessUri.LinkVisited = true;
        Helper.AccessUriHelper.OpenAccessUriDocumentationLink();
    }

    private bool ValidateAccessUri()
    {
        // The scheme comes from the protocol box, which only offers https when forced.
        return Helper.AccessUriHelper.ValidateAccessUri(ParentForm, cbxAccessUriProtocol.Text,
            textEditAccessUri.Text, WebApplicationName, (uriResult) => parameters.AccessUri = uriResult);
    }
}
