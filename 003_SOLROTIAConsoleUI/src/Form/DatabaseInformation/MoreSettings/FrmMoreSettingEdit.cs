/*
 * Provides a modal dialog for entering one extra connection setting as a name and a value. The
 * constructor keeps only the names of the existing settings and subscribes ButOk_Click to OkClick.
 * When OK is pressed, ConnectionStringHelper validates the entry against those names and the
 * PostgreSQL flag. If validation fails, an error is shown and the dialog stays open. If it passes,
 * NewSetting holds "name=value" for the caller to read after the dialog closes.
 */
namespace SOLROTIA.Console.UI.Form.DatabaseInformation.MoreSettings
{
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;
    using DevExpress.XtraEditors;
    using SOLROTIA.Console.Common.Business.Helper;
    using SOLROTIA.Console.UI.Form.Base;
    using SOLROTIA.Console.UI.Helper;
    using Daldevel.RemoteDesktopManager.Properties;

    /// <summary>
    /// FrmMoreSettingEdit
    /// </summary>
    public class FrmMoreSettingEdit : FrmBaseOkDialog
    {
        /// <summary>
        /// The connection string helper
        /// </summary>
        private readonly ConnectionStringHelper connectionStringHelper = new ConnectionStringHelper();

        /// <summary>
        /// The custom SQL properties
        /// </summary>
        private readonly List<string> customSqlProperties;

        /// <summary>
        /// Is Postgre Sql?
        /// </summary>
        private readonly bool isPostgreSql;

        private IContainer components;
        private TableLayoutPanel tableLayoutPanel1;
        private LabelControl gbSettingName;
        private LabelControl lblValue;
        private TextEdit txtSettingName;
        private TextEdit txtValue;

        /// <summary>
        /// Initializes a new instance of the <see cref="FrmMoreSettingEdit"/> class.
        /// </summary>
        /// <param name="customSqlProperties">The custom SQL properties.</param>
        /// <param name="isPostgreSql">Is PostgreSql</param>
        public FrmMoreSettingEdit(List<string> customSqlProperties, bool isPostgreSql = false)
        {
            this.isPostgreSql = isPostgreSql;
            // Keeps the text before the first '=' of each setting, so "Timeout=30" becomes
            // "Timeout". An entry without '=' is kept whole.
            this.customSqlProperties = customSqlProperties.Select(prop => prop.Split('=')[0]).ToList();
            // Validation runs in the OK handler, so the dialog can refuse to close when the input
            // is wrong.
            this.OkClick += this.ButOk_Click;

            this.InitializeComponent();
        }

        /// <summary>
        /// Gets or sets the new setting.
        /// </summary>
        /// <value>
        /// The new setting.
        /// </value>
        public string NewSetting { get; set; }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Disposal is skipped when no components container was created.
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Handles the Click event of the butOk control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs" /> instance containing the event data.</param>
        private void ButOk_Click(object sender, System.EventArgs e)
        {
            // The helper decides whether the entry is valid against the names already taken and
            // the engine flag. It returns the text to show through errorMessage.
            var isValid = this.connectionStringHelper.ValidateNewSetting(this.txtSettingName.Text, this.txtValue.Text, this.customSqlProperties, this.isPostgreSql, out var errorMessage);
            if (!isValid)
            {
                MessageHelper.Error(this, errorMessage, false);
                // Resetting DialogResult to None keeps the modal dialog open so the user can
                // correct the entry. NewSetting stays unchanged in this case.
                this.DialogResult = DialogResult.None;
                return;
            }

            // The two text boxes are joined as typed, so "Pooling" and "true" become
            // "Pooling=true". This matches the name=value form that the constructor splits.
            this.NewSetting = this.txtSettingName.Text + "=" + this.txtValue.Text;
        }

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this.tableLayoutPanel1 = new TableLayoutPanel();
            this.gbSettingName = new LabelControl();
            this.lblValue = new LabelControl();
            this.txtSettingName = new TextEdit();
            this.txtValue = new TextEdit();
            ((ISupportInitialize)this.panelControlFooter).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            ((ISupportInitialize)this.txtSettingName.Properties).BeginInit();
            ((ISupportInitialize)this.txtValue.Properties).BeginInit();
            this.SuspendLayout();

            // panelControlFooter
            this.panelControlFooter.Location = new Point(0, 163);
            this.panelControlFooter.Size = new Size(372, 33);

            // butOptions
            this.butOptions.Size = new Size(24, 27);

            // tableLayoutPanel1
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 28.22581F));
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 71.77419F));
            this.tableLayoutPanel1.Controls.Add(this.gbSettingName, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.lblValue, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.txtSettingName, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.txtValue, 1, 1);
            this.tableLayoutPanel1.Dock = DockStyle.Fill;
            this.tableLayoutPanel1.Location = new Point(0, 53);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 3;
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            this.tableLayoutPanel1.Size = new Size(372, 110);
            this.tableLayoutPanel1.TabIndex = 2;

            // gbSettingName
            this.gbSettingName.Location = new Point(3, 3);
            this.gbSettingName.Name = "gbSettingName";
            this.gbSettingName.Size = new Size(64, 13);
            this.gbSettingName.TabIndex = 0;
            this.gbSettingName.Text = "Setting Name";

            // lblValue
            this.lblValue.Location = new Point(3, 29);
            this.lblValue.Name = "lblValue";
            this.lblValue.Size = new Size(26, 13);
            this.lblValue.TabIndex = 1;
            this.lblValue.Text = "Value";

            // txtSettingName
            this.txtSettingName.Location = new Point(108, 3);
            this.txtSettingName.Name = "txtSettingName";
            this.txtSettingName.Size = new Size(252, 20);
            this.txtSettingName.TabIndex = 2;

            // txtValue
            this.txtValue.Location = new Point(108, 29);
            this.txtValue.Name = "txtValue";
            this.txtValue.Size = new Size(252, 20);
            this.txtValue.TabIndex = 3;

            // FrmMoreSettingEdit
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(372, 196);
            this.Controls.Add(this.tableLayoutPanel1);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MinimumSize = new Size(374, 228);
            this.Name = "FrmMoreSettingEdit";
            this.Text = "FrmMoreSettingEdit";
            this.Controls.SetChildIndex(this.panelControlFooter, 0);
            this.Controls.SetChildIndex(this.tableLayoutPanel1, 0);
            ((ISupportInitialize)this.panelControlFooter).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((ISupportInitialize)this.txtSettingName.Properties).EndInit();
            ((ISupportInitialize)this.txtValue.Properties).EndInit();
            this.ResumeLayout(false);
        }
    }
}
