/*
 * Asks the user to confirm an encryption key regeneration before FrmRegenerateKeys builds the
 * command, and that caller goes on only when this dialog returns OK. The constructor fills the
 * header logo, header text and message from resources. InitializeComponent places the message
 * label inside a layout control that fills the dialog.
 */
using Daldevel.Images;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Properties;
using SOLROTIA.Console.UI.Form.Base;
using System;
using System.Drawing;

namespace SOLROTIA.Console.UI.Form.KeysManagement.Regenerate
{
    public class FrmRegenerateKeysConfirmation : FrmBaseOkDialog

    {
        #region Constructors

        public FrmRegenerateKeysConfirmation()
        {
            HeaderLogo = ImageResources.GetSvgLargeImage(SvgNames.EncryptionKey, ImagePaletteType.NoTheme);

            HeaderText = BusinessResources.EncryptionKeysOperation_Regenerate;
    
            // labelControlMessage is created in InitializeComponent, so this line needs that to
            // have run already.
            labelControlMessage.Text = MsgResources.ChangingEncryptionKeysYesNo;
        }

        #endregion

        #region Methods

        protected override void OnInitializingComponent()
        {
            base.OnInitializingComponent();

            InitializeComponent();
        }

        #endregion

        #region Designer

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.layoutControl1 = new DevExpress.XtraLayout.LayoutControl();
            this.labelControlMessage = new DevExpress.XtraEditors.LabelControl();
            this.Root = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)(this.panelControlFooter)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).BeginInit();
            this.layoutControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Root)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
            this.SuspendLayout();
            // 
            // panelControlFooter
            // 
            this.panelControlFooter.Location = new System.Drawing.Point(0, 187);
            this.panelControlFooter.Size = new System.Drawing.Size(467, 33);
            // 
            // layoutControl1
            // 
            this.layoutControl1.Controls.Add(this.labelControlMessage);
            this.layoutControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControl1.Location = new System.Drawing.Point(0, 53);
            this.layoutControl1.Name = "layoutControl1";
            this.layoutControl1.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(2680, 0, 650, 400);
            this.layoutControl1.Root = this.Root;
            this.layoutControl1.Size = new System.Drawing.Size(467, 134);
            this.layoutControl1.TabIndex = 2;
            this.layoutControl1.Text = "layoutControl1";
            // 
            // labelControlMessage
            // 
            this.labelControlMessage.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelControlMessage.Location = new System.Drawing.Point(12, 12);
            this.labelControlMessage.Name = "labelControlMessage";
            this.labelControlMessage.Size = new System.Drawing.Size(443, 1);
            this.labelControlMessage.StyleController = this.layoutControl1;
            this.labelControlMessage.TabIndex = 4;
            // 
            // Root
            // 
            this.Root.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.False;
            this.Root.GroupBordersVisible = false;
            this.Root.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem1});
            this.Root.Name = "Root";
            this.Root.Size = new System.Drawing.Size(467, 134);
            this.Root.TextVisible = false;
            // 
            // layoutControlItem1
            // 
            this.layoutControlItem1.Control = this.labelControlMessage;
            this.layoutControlItem1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Size = new System.Drawing.Size(447, 114);
            this.layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem1.TextVisible = false;
            // 
            // FrmRegenerateKeysConfirmation
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(467, 220);
            this.Controls.Add(this.layoutControl1);
            this.MinimumSize = new System.Drawing.Size(469, 252);
            this.Name = "FrmRegenerateKeysConfirmation";
            this.Text = "Confim key regeneration";
            this.Controls.SetChildIndex(this.panelControlFooter, 0);
            this.Controls.SetChildIndex(this.layoutControl1, 0);
            ((System.ComponentModel.ISupportInitialize)(this.panelControlFooter)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).EndInit();
            this.layoutControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.Root)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        #region Controls

        private System.ComponentModel.IContainer components;
        private DevExpress.XtraLayout.LayoutControl layoutControl1;
        /// <summary>
        /// Sizes itself vertically, so longer messages grow in height within the layout item.
        /// </summary>
        private DevExpress.XtraEditors.LabelControl labelControlMessage;
        private DevExpress.XtraLayout.LayoutControlGroup Root;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;

        #endregion
    }
}
