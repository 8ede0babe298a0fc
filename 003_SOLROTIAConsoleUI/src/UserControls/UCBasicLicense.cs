/*
 * Wizard page that takes a serial key for a basic install and shows the edition and expiration
 * date of the license that key resolves to. A validation helper watches the masked key box and
 * calls back with the current license, or null, to fill the two value labels. Each edit of the key
 * raises DataChanged. The host calls ValidateLicence to check the key before moving on.
 */
using SOLROTIA.Console.UI.Helper;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Properties;
using DevExpress.XtraEditors;
using Daldevel.RemoteDesktopManager.Managers;
using SOLROTIA.Console.Common.Business.Argument;

namespace SOLROTIA.Console.UI.UserControls
{
    public class UCBasicLicense : UCBaseWizardPage<BasicInstallArguments>
    {
        private readonly UILicenseValidationHelper uiLicenseValidation;
        /// <summary>
        /// True until the first SerialKey assignment, so only that first assignment can store an
        /// empty string as null.
        /// </summary>
        private bool forceLicenseRefresh = true;

        private IContainer components;
        private TableLayoutPanel tableLayoutPanel1;
        private LabelControl lblSerial;
        private TextEdit txtSerialKey;
        private LabelControl lblExpirationValue;
        private LabelControl lblEdition;
        private LabelControl lblExpiration;
        private LabelControl lblEditionValue;
        private OpenFileDialog openFileDialog;

        public UCBasicLicense() : base("BASIC-LICENSE", UIResources.gbGeneralInformation, ImageResources.GetSvgLargeImage(SvgNames.SOLROTIA))
        {
            InitializeComponent();
            uiLicenseValidation = new UILicenseValidationHelper(txtSerialKey, licence =>
            {
                lblEditionValue.Text = licence?.EditionLabel ?? string.Empty;
                // With a null licence, ?? false makes the condition false, so the label is cleared
                // just as when no expiration date is set.
                lblExpirationValue.Text = licence?.ExpirationDate.HasValue ?? false ? licence.ExpirationDate.Value.ToShortDateString() : string.Empty;
            });
        }

        public event EventHandler DataChanged;

        private void OnDataChanged(object sender, EventArgs e)
        {
            // Passes on the key editor as sender, not this control.
            DataChanged?.Invoke(sender, e);
        }

        public string SerialKey
        {
            get => txtSerialKey.Text;
            set
            {
                txtSerialKey.Text = forceLicenseRefresh && value == string.Empty ? null : value;
                forceLicenseRefresh = false;
            }
        }

        /// <summary>
        /// Returns the helper's verdict. If the key is invalid, it also shows an error owned by the
        /// parent form before returning false.
        /// </summary>
        public bool ValidateLicence()
        {
            if (uiLicenseValidation.IsLicenseValid())
                return true;
            
            MessageHelper.Error(ParentForm, MsgResources.LicenseIsInvalidPleaseEnterAValidLicense, false);
            return false;
        }

        private void value_EditValueChanged(object sender, EventArgs e)
        {
            OnDataChanged(sender, e);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();

            base.Dispose(disposing);
        }

        /// <summary>
        /// The key editor's mask takes five dash-separated groups of five characters.
        /// </summary>
        private void InitializeComponent()
        {
            tableLayoutPanel1 = new TableLayoutPanel();
            lblExpirationValue = new LabelControl();
            lblEdition = new LabelControl();
            lblExpiration = new LabelControl();
            lblEditionValue = new LabelControl();
            lblSerial = new LabelControl();
            txtSerialKey = new TextEdit();
            openFileDialog = new OpenFileDialog();
            tableLayoutPanel1.SuspendLayout();
            ((ISupportInitialize)txtSerialKey.Properties).BeginInit();
            SuspendLayout();

            // tableLayoutPanel1
            tableLayoutPanel1.ColumnCount = 2;
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 125F));
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle());
            tableLayoutPanel1.Controls.Add(lblExpirationValue, 1, 2);
            tableLayoutPanel1.Controls.Add(lblEdition, 0, 1);
            tableLayoutPanel1.Controls.Add(lblExpiration, 0, 2);
            tableLayoutPanel1.Controls.Add(lblEditionValue, 1, 1);
            tableLayoutPanel1.Controls.Add(lblSerial, 0, 0);
            tableLayoutPanel1.Controls.Add(txtSerialKey, 1, 0);
            tableLayoutPanel1.Dock = DockStyle.Fill;
            tableLayoutPanel1.Location = new Point(0, 0);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            tableLayoutPanel1.RowCount = 4;
            tableLayoutPanel1.RowStyles.Add(new RowStyle());
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 25F));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 25F));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            tableLayoutPanel1.Size = new Size(388, 88);
            tableLayoutPanel1.TabIndex = 0;

            // lblExpirationValue
            lblExpirationValue.Appearance.ForeColor = Color.FromArgb(56, 126, 196);
            lblExpirationValue.Appearance.Options.UseForeColor = true;
            lblExpirationValue.Dock = DockStyle.Fill;
            lblExpirationValue.Location = new Point(128, 54);
            lblExpirationValue.Name = "lblExpirationValue";
            lblExpirationValue.Size = new Size(257, 19);
            lblExpirationValue.TabIndex = 136;
            lblExpirationValue.Tag = "[Value]";
            lblExpirationValue.Text = "labelControl5";

            // lblEdition
            lblEdition.Dock = DockStyle.Fill;
            lblEdition.Location = new Point(3, 29);
            lblEdition.Name = "lblEdition";
            lblEdition.Size = new Size(119, 19);
            lblEdition.TabIndex = 133;
            lblEdition.Text = "Edition";

            // lblExpiration
            lblExpiration.Dock = DockStyle.Fill;
            lblExpiration.Location = new Point(3, 54);
            lblExpiration.Name = "lblExpiration";
            lblExpiration.Size = new Size(119, 19);
            lblExpiration.TabIndex = 134;
            lblExpiration.Text = "Expiration";

            // lblEditionValue
            lblEditionValue.Appearance.ForeColor = Color.FromArgb(56, 126, 196);
            lblEditionValue.Appearance.Options.UseForeColor = true;
            lblEditionValue.Dock = DockStyle.Fill;
            lblEditionValue.Location = new Point(128, 29);
            lblEditionValue.Name = "lblEditionValue";
            lblEditionValue.Size = new Size(257, 19);
            lblEditionValue.TabIndex = 135;
            lblEditionValue.Tag = "[Value]";
            lblEditionValue.Text = "labelControl4";

            // lblSerial
            lblSerial.Dock = DockStyle.Fill;
            lblSerial.Location = new Point(3, 3);
            lblSerial.Name = "lblSerial";
            lblSerial.Size = new Size(119, 20);
            lblSerial.TabIndex = 128;
            lblSerial.Text = "Serial Key";

            // txtSerialKey
            txtSerialKey.EditValue = "";
            txtSerialKey.Location = new Point(128, 3);
            txtSerialKey.Name = "txtSerialKey";
            txtSerialKey.Properties.MaskSettings.Set("MaskManagerType", typeof(DevExpress.Data.Mask.SimpleMaskManager));
            txtSerialKey.Properties.MaskSettings.Set("mask", "AAAAA-AAAAA-AAAAA-AAAAA-AAAAA");
            txtSerialKey.Size = new Size(250, 20);
            txtSerialKey.TabIndex = 129;
            txtSerialKey.EditValueChanged += value_EditValueChanged;

            // openFileDialog
            openFileDialog.FileName = "openFileDialog";

            // UCBasicLicense
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(tableLayoutPanel1);
            Name = "UCBasicLicense";
            Size = new Size(388, 88);
            tableLayoutPanel1.ResumeLayout(false);
            tableLayoutPanel1.PerformLayout();
            ((ISupportInitialize)txtSerialKey.Properties).EndInit();
            ResumeLayout(false);
        }
    }
}
