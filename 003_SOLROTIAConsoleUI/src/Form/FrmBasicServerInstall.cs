/*
 * Defines a basic server-install dialog built on the shared install form. It shows one install
 * page, fills the install parameters from a helper and adds a footer button that cancels the
 * dialog while flagging a request for advanced installation. The constructor relies on activeLink
 * already pointing at the page chain that InitializePages creates.
 */
using DevExpress.XtraEditors;
using SOLROTIA.Common;
using SOLROTIA.Console.Common.Business.Helper;
using SOLROTIA.Console.UI.Business;
using SOLROTIA.Console.UI.Form.ServerInstall;
using SOLROTIA.Console.UI.Localization;
using SOLROTIA.Console.UI.UserControls;
using Daldevel.RemoteDesktopManager.Properties;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace SOLROTIA.Console.UI.Form
{
    public class FrmBasicServerInstall : FrmBaseServerInstall
    {
        private System.ComponentModel.IContainer components;

        public FrmBasicServerInstall()
        {
            // Passes the current parameters to the helper and replaces them with the arguments it
            // returns.
            this.parameters = new BasicInstallHelper(this.parameters).GetInstallArguments();

            // Shows the basic install page set as the active link during page initialization.
            SetActivePage(this.activeLink.Page); 
        }

        /// <summary>
        /// Set only by the advanced button, so a caller seeing Cancel can tell a plain cancel from
        /// a switch to advanced installation.
        /// </summary>
        public bool OpenAdvancedInstallation { get; set; }
        SimpleButton ButAdvanced { get; set; }

        protected override void InitializePages()
        {
            base.InitializePages();

            // Create the initial page chain
            InstallPageChain page = new InstallPageChain()
            {
                Page = new UCBasicInstall()
            };

            // Set the active link
            this.activeLink = page;

            // Register for translation event
            this.Translating += TranslatePages;
        }

        protected override void OnInitializingComponent()
        {
            base.OnInitializingComponent();

            // Set the dialog title
            this.Text = UIResources.lblInstallNewServerInstance;

            //Set the advanced installation button 
            ButAdvanced = new SimpleButton()
            {
                TabIndex = 1,
                Text = UIResources.lblAdvancedInstallation,
                Name = "butAdvancedInstallation",
                MinimumSize = new Size(100, 23),
                Padding = new Padding() { Left = 5, Right = 5 }
            };
            // Uses the button's best width for its text but copies the Cancel button's height, so
            // the footer buttons line up.
            Size size = ButAdvanced.CalcBestSize();
            size.Height = butCancel.Height;
            ButAdvanced.Size = size;
            ButAdvanced.Click += ButAdvancedInstallation_Click;

            // Add the button to the footer
            AddToPanel(ButAdvanced);

            // Add our custom handling when the dialog is disabled
            this.BeforeCommandRun += DisableButCustom;
        }

        #region Event Handling

        /// <summary>
        /// Setting DialogResult closes a modal form, so the flag must be read by the caller after
        /// the dialog returns.
        /// </summary>
        void ButAdvancedInstallation_Click(object sender, EventArgs e)
        {
            // Cancel the current dialog
            this.DialogResult = DialogResult.Cancel;

            // Tell the User we need open advanced installation
            this.OpenAdvancedInstallation = true;
        }

        /// <summary>
        /// Runs before a command starts, so advanced installation can't be chosen while a command
        /// is running.
        /// </summary>
        private void DisableButCustom(object sender, EventArgs e)
        {
            ButAdvanced.Enabled = false;
        }

        #endregion

        #region UI

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // The designer container is disposed only if one was created.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ((System.ComponentModel.ISupportInitialize)(this.panelControlFooter)).BeginInit();
            this.SuspendLayout();
            // 
            // panelControlFooter
            // 
            this.panelControlFooter.Location = new System.Drawing.Point(0, 480);
            this.panelControlFooter.Size = new System.Drawing.Size(537, 33);
            // 
            // FrmBasicServerInstall
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(537, 513);
            this.Name = "FrmBasicServerInstall";
            this.Text = "FrmBasicServerInstall";
            ((System.ComponentModel.ISupportInitialize)(this.panelControlFooter)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
