/*
 * Options dialog that loads the saved language, update release type and theme into three combo
 * boxes, and on Ok writes the choices back to the shared option object and saves it.
 * OnInitializingComponent builds the controls, fills and selects the combos, takes a restart
 * snapshot and then hooks the Ok and translation events. SaveOptions compares that snapshot with
 * the edited options to set RestartRequired, which callers can read once the dialog closes.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Properties;
using SOLROTIA.Console.Common.Business;
using SOLROTIA.Console.UI.Form.Base;
using SOLROTIA.Console.UI.Helper;
using SOLROTIA.Console.UI.Localization;

namespace SOLROTIA.Console.UI.Form;

public class FrmOptions : FrmBaseOkDialog
{
    /// <summary>
    /// Set true by the language and theme change handlers, cleared after loading, and recomputed by
    /// SaveOptions.
    /// </summary>
    public bool RestartRequired { get; set; }
    private Common.Business.Options.OptionRestart OptionRestart { get; set; }

    /// <summary>
    /// Pairs each release type with its caption; the Current entry also shows the Latest label.
    /// </summary>
    private IEnumerable<(ReleaseType, string)> GetReleaseTypes() =>
        new List<(ReleaseType, string)>
        {
            (ReleaseType.Current, $"{UIResources.lblCurrent} ({UIResources.lblLatest})"),
            (ReleaseType.Beta, UIResources.lblBeta),
            (ReleaseType.ExtendedMaintenance, UIResources.lblExtendedMaintenance)
        };

    private async void SaveOptions(object sender, EventArgs e)
    {
        var options = Common.Business.OptionManager.Options;
        options.AutoUpdateReleaseType = ComboHelper.GetValue<ReleaseType>(this.cbxReleaseType);
        options.CurrentLanguage = ComboHelper.GetValue<string>(this.cbxLanguage);
        options.Theme = ComboHelper.GetValue<Daldevel.RemoteDesktopManager.WindowsUITheme>(this.cbxTheme);
        // True only when the restart-relevant options text differs from the snapshot taken when
        // the form loaded, so picking a new value and then the old one again gives false despite
        // the change handlers.
        this.RestartRequired = this.OptionRestart.ToString() != new Common.Business.Options.OptionRestart(options).ToString();
        await Common.Business.OptionManager.SaveOptions(options);
    }

    #region Windows Form Designer generated code

    protected override void Dispose(bool disposing)
    {
        if (disposing && (this.components != null))
        {
            this.components.Dispose();
        }

        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        this.tableLayoutPanel = new TableLayoutPanel();
        this.lblLanguage = new DevExpress.XtraEditors.LabelControl();
        this.lblCheckForNewReleaseOfType = new DevExpress.XtraEditors.LabelControl();
        this.cbxLanguage = new DevExpress.XtraEditors.ComboBoxEdit();
        this.cbxReleaseType = new DevExpress.XtraEditors.ComboBoxEdit();
        this.lblTheme = new DevExpress.XtraEditors.LabelControl();
        this.cbxTheme = new DevExpress.XtraEditors.ComboBoxEdit();
        ((System.ComponentModel.ISupportInitialize)(this.panelControlFooter)).BeginInit();
        this.tableLayoutPanel.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.cbxLanguage.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.cbxReleaseType.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.cbxTheme.Properties)).BeginInit();
        this.SuspendLayout();
        // 
        // panelControlFooter
        // 
        this.panelControlFooter.Location = new System.Drawing.Point(0, 284);
        this.panelControlFooter.Margin = new Padding(6, 3, 6, 3);
        this.panelControlFooter.Size = new System.Drawing.Size(453, 38);
        // 
        // butOptions
        // 
        this.butOptions.Margin = new Padding(5, 3, 5, 3);
        this.butOptions.Size = new System.Drawing.Size(28, 32);
        // 
        // tableLayoutPanel
        // 
        this.tableLayoutPanel.ColumnCount = 2;
        this.tableLayoutPanel.ColumnStyles.Add(new ColumnStyle());
        this.tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
        this.tableLayoutPanel.Controls.Add(this.lblTheme, 0, 2);
        this.tableLayoutPanel.Controls.Add(this.cbxTheme, 1, 2);
        this.tableLayoutPanel.Controls.Add(this.lblLanguage, 0, 0);
        this.tableLayoutPanel.Controls.Add(this.lblCheckForNewReleaseOfType, 0, 1);
        this.tableLayoutPanel.Controls.Add(this.cbxLanguage, 1, 0);
        this.tableLayoutPanel.Controls.Add(this.cbxReleaseType, 1, 1);
        this.tableLayoutPanel.Dock = DockStyle.Fill;
        this.tableLayoutPanel.Location = new System.Drawing.Point(0, 61);
        this.tableLayoutPanel.Margin = new Padding(4, 3, 4, 3);
        this.tableLayoutPanel.Name = "tableLayoutPanel";
        this.tableLayoutPanel.Padding = new Padding(12);
        this.tableLayoutPanel.RowCount = 3;
        this.tableLayoutPanel.RowStyles.Add(new RowStyle());
        this.tableLayoutPanel.RowStyles.Add(new RowStyle());
        this.tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
        this.tableLayoutPanel.Size = new System.Drawing.Size(453, 223);
        this.tableLayoutPanel.TabIndex = 2;
        // 
        // lblLanguage
        // 
        this.lblLanguage.Location = new System.Drawing.Point(16, 15);
        this.lblLanguage.Margin = new Padding(4, 3, 4, 3);
        this.lblLanguage.Name = "lblLanguage";
        this.lblLanguage.Padding = new Padding(6);
        this.lblLanguage.Size = new System.Drawing.Size(61, 27);
        this.lblLanguage.TabIndex = 0;
        this.lblLanguage.Text = "language";
        // 
        // lblCheckForNewReleaseOfType
        // 
        this.lblCheckForNewReleaseOfType.Location = new System.Drawing.Point(16, 48);
        this.lblCheckForNewReleaseOfType.Margin = new Padding(4, 3, 4, 3);
        this.lblCheckForNewReleaseOfType.Name = "lblCheckForNewReleaseOfType";
        this.lblCheckForNewReleaseOfType.Padding = new Padding(6);
        this.lblCheckForNewReleaseOfType.Size = new System.Drawing.Size(178, 27);
        this.lblCheckForNewReleaseOfType.TabIndex = 1;
        this.lblCheckForNewReleaseOfType.Text = "Check For New Release Of Type";
        // 
        // Language Combo
        // 
        this.cbxLanguage.Location = new System.Drawing.Point(202, 15);
        this.cbxLanguage.Margin = new Padding(4, 3, 4, 3);
        this.cbxLanguage.Name = "cbxLanguage";
        this.cbxLanguage.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
        this.cbxLanguage.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
        this.cbxLanguage.Size = new System.Drawing.Size(210, 22);
        this.cbxLanguage.TabIndex = 2;
        this.cbxLanguage.SelectedIndexChanged += delegate
        {
            RestartRequired = true;
        };
        // 
        // ReleaseType Combo
        // 
        this.cbxReleaseType.Location = new System.Drawing.Point(202, 48);
        this.cbxReleaseType.Margin = new Padding(4, 3, 4, 3);
        this.cbxReleaseType.Name = "cbxReleaseType";
        this.cbxReleaseType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
        this.cbxReleaseType.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
        this.cbxReleaseType.Size = new System.Drawing.Size(210, 22);
        this.cbxReleaseType.TabIndex = 3;

        // Theme label
        this.lblTheme.Location = new System.Drawing.Point(16, 81);
        this.lblTheme.Margin = new Padding(4, 3, 4, 3);
        this.lblTheme.Name = "lblTheme";
        this.lblTheme.Padding = new Padding(6);
        this.lblTheme.Size = new System.Drawing.Size(178, 27);
        this.lblTheme.TabIndex = 4;
        this.lblTheme.Text = "Check For New Release Of Type";

        // Theme Combo
        this.cbxTheme.Location = new System.Drawing.Point(202, 81);
        this.cbxTheme.Margin = new Padding(4, 3, 4, 3);
        this.cbxTheme.Name = "cbxTheme";
        this.cbxTheme.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
        this.cbxTheme.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
        this.cbxTheme.Size = new System.Drawing.Size(210, 22);
        this.cbxTheme.TabIndex = 5;
        this.cbxTheme.SelectedIndexChanged += delegate
        {
            RestartRequired = true;
        };
        // 
        // FrmOptions
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
        this.AutoScaleMode = AutoScaleMode.Font;
        this.ClientSize = new System.Drawing.Size(453, 322);
        this.Controls.Add(this.tableLayoutPanel);
        this.Margin = new Padding(6, 3, 6, 3);
        this.MinimumSize = new System.Drawing.Size(390, 311);
        this.Name = "FrmOptions";
        this.Text = "FrmOptions";
        this.Controls.SetChildIndex(this.panelControlFooter, 0);
        this.Controls.SetChildIndex(this.tableLayoutPanel, 0);
        ((System.ComponentModel.ISupportInitialize)(this.panelControlFooter)).EndInit();
        this.tableLayoutPanel.ResumeLayout(false);
        this.tableLayoutPanel.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)(this.cbxLanguage.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.cbxReleaseType.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.cbxTheme.Properties)).EndInit();
        this.ResumeLayout(false);
    }

    #endregion

    private DevExpress.XtraEditors.ComboBoxEdit cbxReleaseType;
    private DevExpress.XtraEditors.LabelControl lblCheckForNewReleaseOfType;
    private DevExpress.XtraEditors.LabelControl lblTheme;
    private DevExpress.XtraEditors.ComboBoxEdit cbxTheme;
    private System.ComponentModel.IContainer components = null;
    private DevExpress.XtraEditors.LabelControl lblLanguage;
    private TableLayoutPanel tableLayoutPanel;
    private DevExpress.XtraEditors.ComboBoxEdit cbxLanguage;

    public FrmOptions()
    {
    }

    protected override void OnInitializingComponent()
    {
        base.OnInitializingComponent();
        InitializeComponent();

        // The combos show the saved options; filling them raises their change handlers, so the
        // restart flag is cleared afterwards.
        var options = Common.Business.OptionManager.Options;
        this.OptionRestart = new Common.Business.Options.OptionRestart(options);
        // The culture name is the stored value and the display name the caption; SaveOptions reads
        // the culture name back as a string.
        this.cbxLanguage.FillCombo(Business.Managers.Localization.LanguageManager.Languages.Select(l => (l.CultureName, l.Name)));
        this.cbxLanguage.SetValue(options.CurrentLanguage);
        this.cbxReleaseType.FillCombo(GetReleaseTypes());
        this.cbxReleaseType.SetValue(options.AutoUpdateReleaseType);
        this.cbxTheme.FillEnumCombo(options.Theme);
        this.RestartRequired = false;

        OkClick += SaveOptions;
        Translating += OnLocalizationTranslating;
    }

    private void OnLocalizationTranslating(object sender, TranslatingArgs e)
    {
        HeaderText = UIResources.lblOptions;
    }
}
