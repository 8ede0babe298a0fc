/*
 * Edits one access URI as a scheme picked in a combo box plus a host, port and path typed in a
 * text box. The constructor splits an incoming URL into those two controls, and the OK handler
 * rejoins and checks them through AccessUriHelper, keeping the dialog open on failure. When
 * forceHttps is set, the combo box offers only https.
 */
using System;
using System.Collections.Generic;
using SOLROTIA.Console.Common.Business.Manager;
using SOLROTIA.Console.UI.Business.Managers;
using SOLROTIA.Console.UI.Form.Base;
using SOLROTIA.Console.UI.Helper;

namespace SOLROTIA.Console.UI.Form.AccessUri;

public partial class FrmAccessUriEdit : FrmBaseOkDialog
{
    public string? AccessUri { get; set; }
    
    private string AccessUriProtocol => forceHttps ? Uri.UriSchemeHttps : Uri.UriSchemeHttp;
    
    private string DefaultPort => AccessUriHelper.GetDefaultPort(this.cbxAccessUriProtocol.Text);

    private readonly bool forceHttps;
    
    public FrmAccessUriEdit(bool forceHttps, string url = "")
    {
        this.forceHttps = forceHttps;
        // Runs after forceHttps is assigned, so the default scheme and the item list follow it.
        SetAccessUri(url);
        OkClick += ButOk_Click;
    }
    
    override protected void OnInitializingComponent()
    {
        base.OnInitializingComponent();
        // Base setup runs first because the designer code uses the inherited footer panel.
        InitializeComponent();
    }

    private void ButOk_Click(object sender, EventArgs e)
    {
        if (ValidateAccessUri(out string result) == false)
        {
            // Keeps the dialog open; AccessUri is left unchanged.
            this.DialogResult = System.Windows.Forms.DialogResult.None;
            return;
        }

        this.AccessUri = result;
    }

    private void cbxAccessUriProtocol_EditValueChanged(object sender, EventArgs e)
    {
        AccessUriHelper.ValidateProtocol(this.ParentForm, this.forceHttps, this.cbxAccessUriProtocol.Text, (string protocol) =>
        {
            this.cbxAccessUriProtocol.Text = protocol;
        });
    }
    
    private void SetAccessUri(string? accessUri)
    {
        var url = string.IsNullOrEmpty(accessUri) ? null : new Uri(accessUri);

        string GetPort()
        {
            return url.Port.ToString() == DefaultPort ? string.Empty : ":" + url.Port;
        }
        
        this.cbxAccessUriProtocol.Text = url != null ? url.Scheme : this.AccessUriProtocol;
        // An empty or null input leaves the host empty and the scheme at its default; a
        // non-absolute string makes new Uri throw.
        this.txtAccessUriHost.Text = url != null ? url.Host + GetPort() + url.AbsolutePath : string.Empty;

        var uriList = !forceHttps ? ["https", "http"] : new List<string> { "https" };

        this.cbxAccessUriProtocol.Properties.Items.Clear();
        this.cbxAccessUriProtocol.Properties.Items.AddRange(uriList);
    }

    private bool ValidateAccessUri(out string result)
    {
        string accessUriResult = string.Empty;
        // The result arrives only through the callback, so it stays empty if the helper never
        // calls it.
        var accessUriUi = AccessUriHelper.ValidateAccessUri(this.ParentForm, this.cbxAccessUriProtocol.Text, this.txtAccessUriHost.Text, string.Empty, uriResult =>
        {
            accessUriResult = uriResult;
        });
        
        result = accessUriResult;
        
        return accessUriUi;
    }
}
