/*
 * Lets the user pick the gateway provisioner public key either from a key already held in the
 * install arguments or from a .pem file chosen in a dialog. SetParameters loads the arguments into
 * the two radio buttons and the path box. UpdateParameters writes the choice back as a file path
 * or as null. ValidateData accepts the first option, or the file option with a non-blank path.
 * Radio changes and file picks call CallDataChanged, and radio changes also call
 * UpdateControlsState, so the path box stays enabled only for the file option.
 */
using DevExpress.XtraEditors;
using Daldevel.Images;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Properties;
using SOLROTIA.Console.Common.Business.Argument;
using SOLROTIA.Console.Common.Business.Argument.DaldevelGateway;
using SOLROTIA.Console.UI.Controls;
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Control = System.Windows.Forms.Control;

namespace SOLROTIA.Console.UI.UserControls.DaldevelGateway
{
    public partial class UCKeyPairConfigGatewayInstall : UCBaseInstallDaldevelGatewayWizardPage
    {
        #region Private Fields

        #region Designer Fields

        private IContainer components;
        private OpenFileDialog ofdPublicKey;
        private TableLayoutPanel tableLayoutPanel2;
        private RadioButton rbUsePublicKeyFromBrarovan;
        private RadioButton rbFromFile;
        private ButtonEdit txtPublicKeyFilePath;
        private LineLabelControl lblProvisionerPublicKey;

        #endregion

        private string instanceName;

        #endregion

        #region Constructors

        /// <summary>
        /// Passes the page id, the localized title and the gateway image to the wizard page base.
        /// </summary>
        public UCKeyPairConfigGatewayInstall() : base(
            "Gateway-Key-Pair-Configuration",
            UIResources.lblDaldevelGatewayKeyPairConfiguration,
            ImageResources.GetSvgLargeImage("DaldevelGateway", ImagePaletteType.Custom, ImageEffect.None))
        {
            InitializeComponent();
        }

        #endregion

        #region Public Properties and Indexers

        public string InstanceName
        {
            get => instanceName;
            set
            {
                instanceName = value;
                // The instance name is formatted into the radio text; a null value formats as an
                // empty string.
                rbUsePublicKeyFromBrarovan.Text = string.Format(UIResources.lblUsePublicKeyFromBrarovanInstanceX, value);
            }
        }

        #endregion

        #region Protected Methods

        protected override void SetParameters(InstallDaldevelGatewayArguments parameters)
        {
            base.SetParameters(parameters);

            // The path box is filled even when the key option ends up chosen, so switching to the
            // file option shows the saved path.
            txtPublicKeyFilePath.Text = this.parameters?.GatewayProvisionerPublicKeyFilePath;

            // The key option is only offered when a base64 key is present. The file option then
            // wins only if a saved path is non-blank, e.g. a key plus path "C:\k.pem" checks
            // rbFromFile.
            if (!string.IsNullOrEmpty(this.parameters?.GatewayProvisionerPublicKeyBase64))
            {
                rbUsePublicKeyFromBrarovan.Visible = true;

                bool useFile = !string.IsNullOrWhiteSpace(this.parameters?.GatewayProvisionerPublicKeyFilePath);
                rbUsePublicKeyFromBrarovan.Checked = !useFile;
                rbFromFile.Checked = useFile;
            }
            else
            {
                // With no key, the option is hidden and unchecked, so ValidateData can only pass
                // through the file path.
                rbUsePublicKeyFromBrarovan.Visible = false;
                rbUsePublicKeyFromBrarovan.Checked = false;
                rbFromFile.Checked = true;
            }

            // Runs after the radios are set so the path box's enabled state matches the final
            // choice.
            UpdateControlsState();
            CallDataChanged(true);
        }

        protected override void UpdateParameters()
        {
            if (parameters == null)
            {
                return;
            }

            if (rbUsePublicKeyFromBrarovan.Checked)
            {
                // A null path marks the key option; otherwise the box text is copied as is, even
                // when empty.
                parameters.GatewayProvisionerPublicKeyFilePath = null;
            }
            else
            {
                parameters.GatewayProvisionerPublicKeyFilePath = txtPublicKeyFilePath.Text;
            }
        }

        protected override bool ValidateData()
        {
            var valid = rbUsePublicKeyFromBrarovan.Checked
                        || (rbFromFile.Checked && !string.IsNullOrWhiteSpace(txtPublicKeyFilePath.Text));

            return valid;
        }

        #endregion

        #region Data Controls Event handlers

        private void ControlEdit_EditValueChanged(object sender, EventArgs e)
        {
            CallDataChanged();
        }

        /// <summary>
        /// Only rbUsePublicKeyFromBrarovan is wired here. The two radios share one panel, so
        /// checking either one flips it and raises this event.
        /// </summary>
        private void RadioButton_CheckedChanged(object sender, EventArgs e)
        {
            UpdateControlsState();
            CallDataChanged();
        }

        #endregion

        #region Other Event Handlers

        private void SetPublicKeyPathValue(string value)
        {
            txtPublicKeyFilePath.Text = value;
            // The tooltip shows the full path when the box is too narrow.
            txtPublicKeyFilePath.ToolTip = value;
        }

        private void TxtPublicKeyFilePath_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            // Cancelling the dialog leaves the current path unchanged.
            var dialogResult = ofdPublicKey.ShowDialog(ParentForm);

            if (dialogResult == DialogResult.OK)
            {
                SetPublicKeyPathValue(ofdPublicKey.FileName);
                CallDataChanged();
            }
        }

        #endregion

        #region Private Methods

        private void UpdateControlsState()
        {
            txtPublicKeyFilePath.Enabled = rbFromFile.Checked;
        }

        #endregion

        #region Designer Code

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Row 0 holds the header, row 1 the key option, and row 2 the file option beside the path
        /// box. The path box's text editor is disabled, so a path can only come from the dialog.
        /// </summary>
        private void InitializeComponent()
        {
            ofdPublicKey = new OpenFileDialog();
            tableLayoutPanel2 = new TableLayoutPanel();
            rbUsePublicKeyFromBrarovan = new RadioButton();
            rbFromFile = new RadioButton();
            txtPublicKeyFilePath = new ButtonEdit();
            lblProvisionerPublicKey = new LineLabelControl();
            tableLayoutPanel2.SuspendLayout();
            txtPublicKeyFilePath.Properties.BeginInit();
            SuspendLayout();
            // 
            // ofdPublicKey
            // 
            ofdPublicKey.Filter = "Public Key (*.pem)|*.pem";
            // 
            // tableLayoutPanel2
            // 
            tableLayoutPanel2.ColumnCount = 2;
            tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle());
            tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle());
            tableLayoutPanel2.Controls.Add(rbUsePublicKeyFromBrarovan, 0, 1);
            tableLayoutPanel2.Controls.Add(rbFromFile, 0, 2);
            tableLayoutPanel2.Controls.Add(txtPublicKeyFilePath, 1, 2);
            tableLayoutPanel2.Controls.Add(lblProvisionerPublicKey, 0, 0);
            tableLayoutPanel2.Dock = DockStyle.Fill;
            tableLayoutPanel2.Location = new System.Drawing.Point(0, 0);
            tableLayoutPanel2.Name = "tableLayoutPanel2";
            tableLayoutPanel2.Padding = new Padding(10);
            tableLayoutPanel2.RowCount = 4;
            tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Percent, 25F));
            tableLayoutPanel2.RowStyles.Add(new RowStyle());
            tableLayoutPanel2.RowStyles.Add(new RowStyle());
            tableLayoutPanel2.RowStyles.Add(new RowStyle());
            tableLayoutPanel2.Size = new System.Drawing.Size(501, 398);
            tableLayoutPanel2.TabIndex = 4;
            // 
            // rbUsePublicKeyFromBrarovan
            // 
            rbUsePublicKeyFromBrarovan.AutoSize = true;
            rbUsePublicKeyFromBrarovan.Checked = true;
            tableLayoutPanel2.SetColumnSpan(rbUsePublicKeyFromBrarovan, 2);
            rbUsePublicKeyFromBrarovan.Dock = DockStyle.Fill;
            rbUsePublicKeyFromBrarovan.Location = new System.Drawing.Point(13, 38);
            rbUsePublicKeyFromBrarovan.Name = "rbUsePublicKeyFromBrarovan";
            rbUsePublicKeyFromBrarovan.Size = new System.Drawing.Size(475, 17);
            rbUsePublicKeyFromBrarovan.TabIndex = 1;
            rbUsePublicKeyFromBrarovan.TabStop = true;
            rbUsePublicKeyFromBrarovan.Tag = "[Value]";
            rbUsePublicKeyFromBrarovan.Text = "Use public key from BRAROVAN instance {X}";
            rbUsePublicKeyFromBrarovan.UseVisualStyleBackColor = true;
            rbUsePublicKeyFromBrarovan.CheckedChanged += RadioButton_CheckedChanged;
            // 
            // rbFromFile
            // 
            rbFromFile.AutoSize = true;
            rbFromFile.Dock = DockStyle.Fill;
            rbFromFile.Location = new System.Drawing.Point(13, 61);
            rbFromFile.Name = "rbFromFile";
            rbFromFile.Size = new System.Drawing.Size(64, 20);
            rbFromFile.TabIndex = 2;
            rbFromFile.Text = "From file";
            rbFromFile.UseVisualStyleBackColor = true;
            // 
            // txtPublicKeyFilePath
            // 
            txtPublicKeyFilePath.Dock = DockStyle.Fill;
            txtPublicKeyFilePath.Location = new System.Drawing.Point(83, 61);
            txtPublicKeyFilePath.Name = "txtPublicKeyFilePath";
            txtPublicKeyFilePath.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton() });
            txtPublicKeyFilePath.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            txtPublicKeyFilePath.Size = new System.Drawing.Size(405, 20);
            txtPublicKeyFilePath.TabIndex = 6;
            txtPublicKeyFilePath.ButtonClick += TxtPublicKeyFilePath_ButtonClick;
            // 
            // lblProvisionerPublicKey
            // 
            tableLayoutPanel2.SetColumnSpan(lblProvisionerPublicKey, 2);
            lblProvisionerPublicKey.Dock = DockStyle.Fill;
            lblProvisionerPublicKey.LineVisible = true;
            lblProvisionerPublicKey.Location = new System.Drawing.Point(13, 13);
            lblProvisionerPublicKey.Name = "lblProvisionerPublicKey";
            lblProvisionerPublicKey.Size = new System.Drawing.Size(475, 19);
            lblProvisionerPublicKey.TabIndex = 7;
            lblProvisionerPublicKey.Text = "Provisioner Public Key";
            // 
            // UCKeyPairConfigGatewayInstall
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(tableLayoutPanel2);
            Name = "UCKeyPairConfigGatewayInstall";
            Size = new System.Drawing.Size(501, 398);
            tableLayoutPanel2.ResumeLayout(false);
            tableLayoutPanel2.PerformLayout();
            txtPublicKeyFilePath.Properties.EndInit();
            ResumeLayout(false);
        }

        #endregion
    }
}
