/*
 * Adds an OK button, placed in the inherited panel, that closes the dialog with DialogResult.OK.
 */
using System;
using System.ComponentModel;
using SOLROTIA.Console.Common.Business.Manager;
using SOLROTIA.Console.UI.Helper;

namespace SOLROTIA.Console.UI.Form.Base;

public class FrmBaseOkDialog : FrmBaseDialog
{
    public event EventHandler OkClick
    {
        // Subscribers attach straight to the button, so a handler can reset DialogResult to cancel
        // closing.
        add => this.butOk.Click += value;
        remove => this.butOk.Click -= value;
    }
    
    private IContainer components;
    protected DevExpress.XtraEditors.SimpleButton butOk;
    
    protected override void OnInitializingComponent()
    {
        base.OnInitializingComponent();
        InitializeComponent();
        AddToPanel(butOk);
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        this.butOk = new DevExpress.XtraEditors.SimpleButton();
        ((System.ComponentModel.ISupportInitialize)(this.panelControlFooter)).BeginInit();
        this.SuspendLayout();
        // 
        // panelControlFooter
        // 
        this.panelControlFooter.Size = new System.Drawing.Size(398, 33);
        // 
        // butOk
        // 
        this.butOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
        this.butOk.DialogResult = System.Windows.Forms.DialogResult.OK;
        this.butOk.Location = new System.Drawing.Point(238, 293);
        this.butOk.Name = "butOk";
        this.butOk.Size = new System.Drawing.Size(75, 23);
        this.butOk.TabIndex = 2;
        this.butOk.Text = "OK";
        // 
        // FrmBaseOkDialog
        // 
        this.AcceptButton = this.butOk;
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.ClientSize = new System.Drawing.Size(398, 321);
        this.Controls.Add(this.butOk);
        this.Name = "FrmBaseOkDialog";
        this.Controls.SetChildIndex(this.panelControlFooter, 0);
        this.Controls.SetChildIndex(this.butOk, 0);
        ((System.ComponentModel.ISupportInitialize)(this.panelControlFooter)).EndInit();
        this.ResumeLayout(false);
    }
}
