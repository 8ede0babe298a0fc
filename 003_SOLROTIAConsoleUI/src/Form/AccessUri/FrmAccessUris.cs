using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Properties;
using SOLROTIA.Console.UI.Form.Base;

namespace SOLROTIA.Console.UI.Form.AccessUri;

/// <summary>
/// Edits a list of additional access URIs; each entry is added or changed through
/// <see cref="FrmAccessUriEdit"/>, which checks it. Callers read AccessUris after OK.
/// </summary>
public partial class FrmAccessUris : FrmBaseOkDialog
{
    private readonly bool forceHttps;

    public FrmAccessUris(List<string>? accessUris, bool forceHttps)
    {
        this.forceHttps = forceHttps;
        HeaderText = UIResources.lblAdditionalAccessUris;
        AccessUris = new BindingList<AccessUriItem>((accessUris ?? new List<string>()).Select(url => new AccessUriItem(url)).ToList());
        bindingSourceAccessUris.DataSource = AccessUris;
        SetControlState();
    }

    public BindingList<AccessUriItem> AccessUris { get; }

    protected override void OnInitializingComponent()
    {
        base.OnInitializingComponent();
        InitializeComponent();
    }

    private AccessUriItem? Current => bindingSourceAccessUris.Current as AccessUriItem;

    private void ButAdd_Click(object sender, EventArgs e)
    {
        using var frm = new FrmAccessUriEdit(forceHttps);

        if (frm.ShowDialog(this) == DialogResult.OK && !string.IsNullOrEmpty(frm.AccessUri))
        {
            AccessUris.Add(new AccessUriItem(frm.AccessUri!));
            bindingSourceAccessUris.Position = AccessUris.Count - 1;
        }

        SetControlState();
    }

    private void ButEdit_Click(object sender, EventArgs e)
    {
        var item = Current;
        if (item == null)
        {
            return;
        }

        using var frm = new FrmAccessUriEdit(forceHttps, item.Url);

        if (frm.ShowDialog(this) == DialogResult.OK && !string.IsNullOrEmpty(frm.AccessUri))
        {
            item.Url = frm.AccessUri!;
            bindingSourceAccessUris.ResetCurrentItem();
        }
    }

    private void ButRemove_Click(object sender, EventArgs e)
    {
        var item = Current;
        if (item != null)
        {
            AccessUris.Remove(item);
        }

        SetControlState();
    }

    private void SetControlState()
    {
        butEdit.Enabled = AccessUris.Count > 0;
        butRemove.Enabled = AccessUris.Count > 0;
    }

    /// <summary>
    /// One row of the list.
    /// </summary>
    public class AccessUriItem
    {
        public AccessUriItem(string url)
        {
            Url = url;
        }

        public string Url { get; set; }
    }
}
