// Stand-in for DevExpress WinForms (DevExpress.XtraEditors): editors, labels, buttons, panels, forms, dialogs and the message box over plain Windows Forms controls.
using System.Collections.ObjectModel;
using System.ComponentModel;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.Utils.Menu;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Mask;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    public interface IStyleController { }

    public enum LabelAutoSizeMode { Default, None, Horizontal, Vertical }
    public enum LineLocation { Default, Left, Right, Top, Bottom, Center }
    public enum DropDownArrowStyle { Default, Hide, Show, SplitButton }
    public enum FormBorderEffect { Default, None, Shadow, Glow }

    public static class WindowsFormsSettings
    {
        public static DefaultBoolean OptimizeRemoteConnectionPerformance { get; set; } = DefaultBoolean.Default;
        public static bool FormThickBorder { get; set; } = true;
        public static DefaultBoolean AllowRoundedWindowCorners { get; set; } = DefaultBoolean.Default;
        /// <summary>Font given to every XtraForm and XtraUserControl created afterwards.</summary>
        public static Font DefaultFont { get; set; }
        public static Utils.Svg.SvgImageRenderingMode SvgImageRenderingMode { get; set; }

        /// <summary>The settings have no application configuration section here; the values above stand.</summary>
        public static void LoadApplicationSettings() { }
    }

    internal static class Tips
    {
        private static ToolTip tip;
        internal static void Set(Control control, string text) => (tip ??= new ToolTip()).SetToolTip(control, text);
    }

    public class XtraForm : Form
    {
        public XtraForm()
        {
            if (WindowsFormsSettings.DefaultFont != null) Font = WindowsFormsSettings.DefaultFont;
            IconOptions.Changed = _ => { if (IconOptions.Icon != null) Icon = IconOptions.Icon; };
            Appearance.Changed += (s, e) => Appearance.ApplyTo(this);
        }

        public AppearanceObject Appearance { get; } = new AppearanceObject();

        /// <summary>Not applied: under Mono an auto-sized form lays out none of its docked controls
        /// (the wizards' header, pages and buttons), so the form keeps its designed size.</summary>
        public override bool AutoSize { get => false; set { } }

        public FormBorderEffect FormBorderEffect { get; set; }
        public Color ActiveGlowColor { get; set; }
        public ImageOptions IconOptions { get; } = new ImageOptions();

        /// <summary>The screen DPI once the window exists; 96 before.</summary>
        public new int DeviceDpi
        {
            get
            {
                if (!IsHandleCreated) return 96;
                using var g = CreateGraphics();
                return (int)g.DpiX;
            }
        }
    }

    public class XtraUserControl : UserControl
    {
        public XtraUserControl()
        {
            if (WindowsFormsSettings.DefaultFont != null) Font = WindowsFormsSettings.DefaultFont;
        }
    }

    public class LabelControl : Label
    {
        private LabelAutoSizeMode autoSizeMode = LabelAutoSizeMode.Default;
        private bool lineVisible;

        public LabelControl()
        {
            AutoSize = true;
            Appearance.Changed += (s, e) => { Appearance.ApplyTo(this); if (Appearance.Options.UseTextOptions) TextAlign = Appearance.TextOptions.ToContentAlignment(); FitHeight(); };
            ImageOptions.Changed = image => Image = image;
        }

        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public ImageOptions ImageOptions { get; } = new ImageOptions();
        public IStyleController StyleController { get; set; }
        public LineLocation LineLocation { get; set; }
        public Color LineColor { get; set; }
        public bool LineVisible { get => lineVisible; set { lineVisible = value; Invalidate(); } }

        public LabelAutoSizeMode AutoSizeMode
        {
            get => autoSizeMode;
            set { autoSizeMode = value; AutoSize = value == LabelAutoSizeMode.Default || value == LabelAutoSizeMode.Horizontal; FitHeight(); }
        }

        /// <summary>Vertical mode keeps the width and grows the height to the wrapped text, unless the
        /// label is docked so that its parent sets the height.</summary>
        private void FitHeight()
        {
            if (autoSizeMode != LabelAutoSizeMode.Vertical || Width <= 0 || Dock is DockStyle.Fill or DockStyle.Left or DockStyle.Right) return;
            var h = GetPreferredSize(new Size(Width, 0)).Height;
            if (h > 0 && h != Height) Height = h;
        }

        protected override void OnTextChanged(EventArgs e) { base.OnTextChanged(e); FitHeight(); }
        protected override void OnSizeChanged(EventArgs e) { base.OnSizeChanged(e); FitHeight(); }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (!lineVisible) return;
            using var pen = new Pen(LineColor.IsEmpty ? SystemColors.ControlDark : LineColor);
            var size = TextRenderer.MeasureText(Text, Font);
            int y = LineLocation == LineLocation.Bottom ? Height - 1 : Height / 2;
            int x = LineLocation == LineLocation.Bottom ? 0 : Math.Min(Width, size.Width + 4);
            e.Graphics.DrawLine(pen, x, y, Width, y);
        }
    }

    /// <summary>A label whose &lt;href=link&gt;text&lt;/href&gt; parts are clickable links.</summary>
    public class HyperlinkLabelControl : LinkLabel
    {
        private readonly List<(int Start, int Length, string Link)> links = new List<(int, int, string)>();
        private LabelAutoSizeMode autoSizeMode = LabelAutoSizeMode.Default;

        public HyperlinkLabelControl()
        {
            AutoSize = true;
            Appearance.Changed += (s, e) =>
            {
                Appearance.ApplyTo(this);
                if (Appearance.Options.UseLinkColor && !Appearance.LinkColor.IsEmpty) LinkColor = Appearance.LinkColor;
                if (Appearance.Options.UseTextOptions) TextAlign = Appearance.TextOptions.ToContentAlignment();
            };
        }

        public event HyperlinkClickEventHandler HyperlinkClick;
        public LinkAppearanceObject Appearance { get; } = new LinkAppearanceObject();

        public LabelAutoSizeMode AutoSizeMode
        {
            get => autoSizeMode;
            set { autoSizeMode = value; AutoSize = value == LabelAutoSizeMode.Default || value == LabelAutoSizeMode.Horizontal; }
        }

        /// <summary>Shows the text without its link tags; the links become clickable parts.</summary>
        public override string Text
        {
            get => base.Text;
            set
            {
                links.Clear();
                base.Text = HrefText.Parse(value, links);
                Links.Clear();
                foreach (var l in links) Links.Add(l.Start, l.Length, l.Link);
            }
        }

        protected override void OnLinkClicked(LinkLabelLinkClickedEventArgs e)
        {
            base.OnLinkClicked(e);
            HyperlinkClick?.Invoke(this, new HyperlinkClickEventArgs(e.Link.LinkData as string));
        }

        public class LinkAppearanceObject : AppearanceObject
        {
            public Color LinkColor { get; set; }
        }
    }

    public class SimpleButton : Button
    {
        private string toolTip;

        public SimpleButton()
        {
            Appearance.Changed += (s, e) => { Appearance.ApplyTo(this); if (Appearance.Options.UseTextOptions) TextAlign = Appearance.TextOptions.ToContentAlignment(); };
            ImageOptions.Changed = image => { Image = image; ImageAlign = ContentAlignment.MiddleLeft; TextImageRelation = TextImageRelation.ImageBeforeText; };
        }

        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public ImageOptions ImageOptions { get; } = new ImageOptions();
        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();
        public IStyleController StyleController { get; set; }
        public bool AutoWidthInLayoutControl { get; set; }
        public string ToolTip { get => toolTip; set { toolTip = value; Tips.Set(this, value); } }

        public bool AllowFocus
        {
            get => GetStyle(ControlStyles.Selectable);
            set => SetStyle(ControlStyles.Selectable, value);
        }

        public Size CalcBestSize() => GetPreferredSize(Size.Empty);

        private bool hideCaption;

        /// <summary>Empty while Mono paints a button whose caption the stand-in draws itself (see OnPaint).</summary>
        public override string Text { get => hideCaption ? string.Empty : base.Text; set => base.Text = value; }

        /// <summary>
        /// As DevExpress does, the caption is centred in the button less its 2 px border, clipped there; Mono's button
        /// keeps 4 px on each side and draws no caption taller than what is left (a 19 px button in the program's font).
        /// </summary>
        protected override void OnPaint(PaintEventArgs pevent)
        {
            var own = Image == null && TextRenderer.MeasureText(Text, Font).Height > Height - 8;
            hideCaption = own;
            try { base.OnPaint(pevent); }
            finally { hideCaption = false; }
            if (own) TextRenderer.DrawText(pevent.Graphics, Text, Font, Rectangle.Inflate(ClientRectangle, -2, -2), Enabled ? ForeColor : SystemColors.GrayText,
                TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine | TextFormatFlags.EndEllipsis);
        }

        private static readonly System.Reflection.FieldInfo FormResult =
            typeof(Form).GetField("dialog_result", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);

        /// <summary>
        /// A button with a DialogResult closes its modal form after the Click handlers, with the result
        /// they leave, so a handler can keep the form open by setting DialogResult to None. Mono's Button
        /// closes the form before the handlers run, so the result is put in place here without closing.
        /// </summary>
        protected override void OnClick(EventArgs e)
        {
            var form = FindForm();
            var result = DialogResult;
            if (result == DialogResult.None || form == null || !form.Modal || FormResult == null)
            {
                base.OnClick(e);
                return;
            }

            var closing = false;
            FormClosingEventHandler seen = (s, a) => closing |= !a.Cancel;
            FormResult.SetValue(form, result);
            form.FormClosing += seen;
            DialogResult = DialogResult.None;
            try { base.OnClick(e); }
            finally { DialogResult = result; form.FormClosing -= seen; }
            if (!closing && !form.IsDisposed && form.DialogResult != DialogResult.None) form.DialogResult = form.DialogResult;
        }
    }

    /// <summary>A button that opens its drop-down menu when its arrow part (the right edge) is clicked.</summary>
    public class DropDownButton : SimpleButton
    {
        private const int ArrowWidth = 16;

        public IDXDropDownControl DropDownControl { get; set; }
        public object MenuManager { get; set; }
        public DropDownArrowStyle DropDownArrowStyle { get; set; }

        protected override void OnMouseUp(MouseEventArgs mevent)
        {
            if (DropDownControl != null && mevent.Button == MouseButtons.Left && mevent.X >= Width - ArrowWidth)
            {
                DropDownControl.Show(this, new Point(0, Height));
                return;
            }
            base.OnMouseUp(mevent);
        }

        protected override void OnPaint(PaintEventArgs pevent)
        {
            base.OnPaint(pevent);
            if (DropDownControl == null || DropDownArrowStyle == DropDownArrowStyle.Hide) return;
            int x = Width - ArrowWidth / 2 - 4, y = Height / 2 - 1;
            pevent.Graphics.FillPolygon(SystemBrushes.ControlText, new[] { new Point(x - 4, y), new Point(x + 4, y), new Point(x, y + 4) });
            pevent.Graphics.DrawLine(SystemPens.ControlDark, Width - ArrowWidth, 4, Width - ArrowWidth, Height - 5);
        }
    }

    public class PanelControl : Panel, ISupportInitialize
    {
        private BorderStyles borderStyle = BorderStyles.Default;

        public PanelControl()
        {
            base.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            Appearance.Changed += (s, e) => Appearance.ApplyTo(this);
        }

        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();

        public new BorderStyles BorderStyle
        {
            get => borderStyle;
            set { borderStyle = value; base.BorderStyle = value == BorderStyles.NoBorder ? System.Windows.Forms.BorderStyle.None : System.Windows.Forms.BorderStyle.FixedSingle; }
        }

        public void BeginInit() { }
        public void EndInit() { }
    }

    public class GroupControl : GroupBox, ISupportInitialize
    {
        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }

        private string caption = string.Empty;
        private bool showCaption = true;

        public BorderStyles BorderStyle { get; set; }

        public bool ShowCaption
        {
            get => showCaption;
            set { showCaption = value; base.Text = value ? caption : string.Empty; }
        }

        public override string Text
        {
            get => caption;
            set { caption = value ?? string.Empty; base.Text = showCaption ? caption : string.Empty; }
        }

        public void BeginInit() { }
        public void EndInit() { }
    }

    public class SplitContainerControl : SplitContainer { }

    /// <summary>A panel of a split container control.</summary>
    public class SplitGroupPanel : Panel { }

    /// <summary>The editor of text; EditValue follows what the user types.</summary>
    public class TextEdit : TextBox
    {
        private object editValue;
        private bool settingValue;
        private string toolTip;

        public TextEdit() : this(new RepositoryItemTextEdit()) { }

        internal TextEdit(RepositoryItemTextEdit properties)
        {
            Properties = properties;
            properties.Attach(this);
            KeyPress += (s, e) => properties.MaskSettings.Filter(this, e);
        }

        public RepositoryItemTextEdit Properties { get; }
        public event EventHandler EditValueChanged;
        public event ChangingEventHandler EditValueChanging;
        public string ToolTip { get => toolTip; set { toolTip = value; Tips.Set(this, value); } }

        public object EditValue
        {
            get => editValue;
            set
            {
                if (Equals(editValue, value)) return;
                var args = new ChangingEventArgs(editValue, value);
                EditValueChanging?.Invoke(this, args);
                if (args.Cancel) return;
                editValue = value;
                settingValue = true;
                try { Text = value?.ToString() ?? string.Empty; }
                finally { settingValue = false; }
                EditValueChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        protected override void OnTextChanged(EventArgs e)
        {
            if (!settingValue && !Equals(editValue as string ?? editValue?.ToString() ?? string.Empty, Text))
            {
                var args = new ChangingEventArgs(editValue, Text);
                EditValueChanging?.Invoke(this, args);
                if (args.Cancel)
                {
                    settingValue = true;
                    try { Text = editValue?.ToString() ?? string.Empty; SelectionStart = Text.Length; }
                    finally { settingValue = false; }
                    return;
                }
                editValue = Text;
                base.OnTextChanged(e);
                EditValueChanged?.Invoke(this, EventArgs.Empty);
                return;
            }
            base.OnTextChanged(e);
        }

        /// <summary>Applies the settings of Properties to the box.</summary>
        internal virtual void ApplyProperties()
        {
            var p = Properties;
            ReadOnly = p.ReadOnly;
            UseSystemPasswordChar = p.UseSystemPasswordChar;
            PasswordChar = p.PasswordChar;
            base.BorderStyle = p.BorderStyle == BorderStyles.NoBorder ? System.Windows.Forms.BorderStyle.None : System.Windows.Forms.BorderStyle.Fixed3D;
            SetStyle(ControlStyles.Selectable, p.AllowFocused);
            TabStop = p.AllowFocused && TabStop;
            p.Appearance.ApplyTo(this);
        }
    }

    /// <summary>
    /// A text box with its editor buttons laid over its right end (as siblings, since a text box
    /// shows no child controls on Mono).
    /// </summary>
    public class ButtonEdit : TextEdit
    {
        private readonly List<Button> buttons = new List<Button>();

        public ButtonEdit() : this(new RepositoryItemButtonEdit()) { }
        internal ButtonEdit(RepositoryItemButtonEdit properties) : base(properties) { }

        public new RepositoryItemButtonEdit Properties => (RepositoryItemButtonEdit)base.Properties;
        public event ButtonPressedEventHandler ButtonClick;

        internal override void ApplyProperties()
        {
            base.ApplyProperties();
            var p = Properties;
            ReadOnly = p.ReadOnly || p.TextEditStyle != TextEditStyles.Standard;
            // Taken out of the editor first: a disposed button left there breaks the next show.
            foreach (var old in buttons) { old.Parent?.Controls.Remove(old); old.Dispose(); }
            buttons.Clear();
            foreach (var editorButton in p.Buttons)
            {
                var b = new Button { Width = 22, TabStop = false };
                var glyph = editorButton.Kind == ButtonPredefines.Combo ? "v" : "...";
                // Drawn by hand: a button this low clips its own text on Mono.
                b.Paint += (s, e) => TextRenderer.DrawText(e.Graphics, glyph, b.Font, b.ClientRectangle, b.Enabled ? b.ForeColor : SystemColors.GrayText, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.NoPadding);
                b.Click += (s, e) => ButtonClick?.Invoke(this, new ButtonPressedEventArgs(editorButton));
                buttons.Add(b);
            }
            PlaceButtons();
        }

        private void PlaceButtons()
        {
            // Inside the editor, as in DevExpress: a parent's layout (a table's cells) sees the editor alone.
            int x = ClientSize.Width;
            foreach (var b in buttons)
            {
                if (b.Parent != this) { b.Parent?.Controls.Remove(b); Controls.Add(b); }
                x -= b.Width;
                b.Bounds = new Rectangle(x, 0, b.Width, Math.Max(1, ClientSize.Height));
                b.Enabled = Enabled;
                b.BringToFront();
            }
        }

        protected override void OnSizeChanged(EventArgs e) { base.OnSizeChanged(e); PlaceButtons(); }
        protected override void OnEnabledChanged(EventArgs e) { base.OnEnabledChanged(e); PlaceButtons(); }

        protected override void Dispose(bool disposing)
        {
            if (disposing) foreach (var b in buttons) b.Dispose();
            base.Dispose(disposing);
        }
    }

    public class MemoEdit : TextEdit
    {
        public MemoEdit() : base(new RepositoryItemMemoEdit()) { Multiline = true; AcceptsReturn = true; }
        public new RepositoryItemMemoEdit Properties => (RepositoryItemMemoEdit)base.Properties;

        internal override void ApplyProperties()
        {
            base.ApplyProperties();
            ScrollBars = ((RepositoryItemMemoEdit)base.Properties).ScrollBars;
        }
    }

    /// <summary>
    /// A combo box; EditValue is the selected item, or, when typing is allowed, the text (the item
    /// only while the text is that item's, since Mono keeps an item selected after the text changes).
    /// </summary>
    public class ComboBoxEdit : ComboBox
    {
        internal bool settingValue;

        public ComboBoxEdit()
        {
            Properties = new RepositoryItemComboBox(this);
            SelectedIndexChanged += (s, e) => { if (!settingValue) EditValueChanged?.Invoke(this, EventArgs.Empty); };
        }

        public RepositoryItemComboBox Properties { get; }
        public event EventHandler EditValueChanged;

        public object EditValue
        {
            get => DropDownStyle == ComboBoxStyle.DropDownList || TextIsSelectedItem ? SelectedItem : Text.Length == 0 ? null : Text;
            set
            {
                if (Equals(EditValue, value)) return;
                settingValue = true;
                try
                {
                    int index = value == null ? -1 : Items.IndexOf(value);
                    SelectedIndex = index;
                    if (index < 0 && value != null && DropDownStyle != ComboBoxStyle.DropDownList) Text = value.ToString();
                }
                finally { settingValue = false; }
                EditValueChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            if (!settingValue && !TextIsSelectedItem && DropDownStyle != ComboBoxStyle.DropDownList) EditValueChanged?.Invoke(this, EventArgs.Empty);
        }

        private bool TextIsSelectedItem => SelectedIndex >= 0 && GetItemText(SelectedItem) == Text;
    }

    public class SpinEdit : NumericUpDown
    {
        private bool settingValue;

        public SpinEdit()
        {
            Properties = new RepositoryItemSpinEdit(this);
            Maximum = decimal.MaxValue;
            Minimum = decimal.MinValue;
            ValueChanged += (s, e) => { if (!settingValue) EditValueChanged?.Invoke(this, EventArgs.Empty); };
        }

        public RepositoryItemSpinEdit Properties { get; }
        public event EventHandler EditValueChanged;

        public object EditValue
        {
            get => Value;
            set
            {
                var v = value == null ? 0m : Convert.ToDecimal(value, System.Globalization.CultureInfo.InvariantCulture);
                v = Math.Max(Minimum, Math.Min(Maximum, v));
                if (v == Value) return;
                settingValue = true;
                try { Value = v; }
                finally { settingValue = false; }
                EditValueChanged?.Invoke(this, EventArgs.Empty);
            }
        }
    }

    /// <summary>A check box; EditValue is the checked state.</summary>
    public class CheckEdit : CheckBox
    {
        public CheckEdit()
        {
            Properties = new RepositoryItemCheckEdit(this);
        }

        public RepositoryItemCheckEdit Properties { get; }
        public event EventHandler EditValueChanged;
        public bool AutoSizeInLayoutControl { get; set; }

        public object EditValue
        {
            get => Checked;
            set => Checked = value is bool b ? b : value != null && Convert.ToBoolean(value);
        }

        protected override void OnCheckedChanged(EventArgs e)
        {
            // Radio-styled checks of one group in the same parent exclude each other.
            if (Checked && Properties.IsRadio && Parent != null)
            {
                foreach (var other in Parent.Controls.OfType<CheckEdit>())
                    if (other != this && other.Properties.IsRadio && other.Properties.RadioGroupIndex == Properties.RadioGroupIndex && Properties.RadioGroupIndex >= 0)
                        other.Checked = false;
            }
            base.OnCheckedChanged(e);
            EditValueChanged?.Invoke(this, EventArgs.Empty);
        }

        protected override void OnClick(EventArgs e)
        {
            // A radio is checked by a click and stays checked when clicked again.
            if (Properties.IsRadio && AutoCheck)
            {
                AutoCheck = false;
                try { Checked = true; base.OnClick(e); }
                finally { AutoCheck = true; }
                return;
            }
            base.OnClick(e);
        }
    }

    public class ToggleSwitch : CheckBox
    {
        public ToggleSwitch()
        {
            Appearance = System.Windows.Forms.Appearance.Button;
            Properties = new RepositoryItemToggleSwitch(UpdateText);
        }

        public RepositoryItemToggleSwitch Properties { get; }

        private void UpdateText() => Text = Checked ? Properties.OnText : Properties.OffText;

        protected override void OnCheckedChanged(EventArgs e) { UpdateText(); base.OnCheckedChanged(e); }
    }

    public class ProgressBarControl : ProgressBar
    {
        public ProgressBarControl() { Properties = new RepositoryItemProgressBar(this); }

        public RepositoryItemProgressBar Properties { get; }

        public object EditValue
        {
            get => Value;
            set => Value = Math.Max(Minimum, Math.Min(Maximum, value == null ? Minimum : Convert.ToInt32(value)));
        }
    }

    public class CheckedListBoxControl : CheckedListBox, ISupportInitialize
    {
        private string displayMember = string.Empty;

        public CheckedListBoxControl() { FormattingEnabled = true; }

        public int ItemCount => Items.Count;

        /// <summary>
        /// Read from each item's own type: Mono's list control reads the member through the first
        /// item's type, which fails for items of other types in one list.
        /// </summary>
        public new string DisplayMember { get => displayMember; set { displayMember = value ?? string.Empty; Refresh(); } }

        protected override void OnFormat(ListControlConvertEventArgs e)
        {
            if (displayMember.Length > 0 && e.ListItem != null)
                e.Value = e.ListItem.GetType().GetProperty(displayMember)?.GetValue(e.ListItem) ?? e.Value;
            base.OnFormat(e);
        }

        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }
    }

    public class XtraOpenFileDialog : Component
    {
        public XtraOpenFileDialog() { }
        public XtraOpenFileDialog(IContainer container) { container?.Add(this); }

        public string FileName { get; set; }
        public string Filter { get; set; }

        public DialogResult ShowDialog() => ShowDialog(null);

        public DialogResult ShowDialog(IWin32Window owner)
        {
            using var dialog = new OpenFileDialog { FileName = FileName, Filter = Filter };
            var result = dialog.ShowDialog(owner);
            if (result == DialogResult.OK) FileName = dialog.FileName;
            return result;
        }
    }

    public class XtraSaveFileDialog : Component
    {
        public XtraSaveFileDialog() { }
        public XtraSaveFileDialog(IContainer container) { container?.Add(this); }

        public string FileName { get; set; }
        public string Filter { get; set; }
        public string InitialDirectory { get; set; }
        public string DefaultExt { get; set; }
        public bool OverwritePrompt { get; set; } = true;
        /// <summary>When set, a folder the user cannot write into is refused and the dialog shows again.</summary>
        public DefaultBoolean CheckWritePermission { get; set; } = DefaultBoolean.Default;

        public DialogResult ShowDialog() => ShowDialog(null);

        public DialogResult ShowDialog(IWin32Window owner)
        {
            while (true)
            {
                using var dialog = new SaveFileDialog { FileName = FileName, Filter = Filter, InitialDirectory = InitialDirectory, DefaultExt = DefaultExt, OverwritePrompt = OverwritePrompt };
                var result = dialog.ShowDialog(owner);
                if (result != DialogResult.OK) return result;
                FileName = dialog.FileName;
                if (CheckWritePermission != DefaultBoolean.True || CanWrite(Path.GetDirectoryName(FileName))) return result;
                XtraMessageBox.Show(owner, "You do not have permission to save in this location: " + Path.GetDirectoryName(FileName), "Save", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private static bool CanWrite(string directory)
        {
            try
            {
                var probe = Path.Combine(directory, Path.GetRandomFileName());
                using (File.Create(probe, 1, FileOptions.DeleteOnClose)) { }
                return true;
            }
            catch (Exception) { return false; }
        }
    }

    public class XtraMessageBoxArgs
    {
        public IWin32Window Owner { get; set; }
        public string Text { get; set; }
        public string Caption { get; set; }
        public DialogResult[] Buttons { get; set; }
        public Icon Icon { get; set; }
        public DefaultBoolean AllowHtmlText { get; set; } = DefaultBoolean.Default;
        /// <summary>Never raised: the standard message box has no clickable links.</summary>
#pragma warning disable CS0067
        public event EventHandler<HyperlinkClickEventArgs> HyperlinkClick;
#pragma warning restore CS0067
    }

    /// <summary>Message boxes shown with the standard MessageBox.</summary>
    public static class XtraMessageBox
    {
        public static bool SmartTextWrap { get; set; }

        public static DialogResult Show(string text) => MessageBox.Show(text);

        public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon) =>
            owner == null ? MessageBox.Show(text, caption, buttons, icon) : MessageBox.Show(owner, text, caption, buttons, icon);

        /// <summary>
        /// Links written as &lt;href=target&gt;text&lt;/href&gt; show as "text (target)", since the
        /// standard box has no clickable text.
        /// </summary>
        public static DialogResult Show(XtraMessageBoxArgs args)
        {
            var links = new List<(int Start, int Length, string Link)>();
            var text = args.Text ?? string.Empty;
            var plain = HrefText.Parse(text, links);
            if (links.Count > 0)
            {
                var sb = new System.Text.StringBuilder(plain);
                foreach (var l in links.OrderByDescending(l => l.Start))
                    sb.Insert(l.Start + l.Length, " (" + l.Link + ")");
                plain = sb.ToString();
            }
            var b = args.Buttons ?? new[] { DialogResult.OK };
            MessageBoxButtons buttons =
                b.Contains(DialogResult.Abort) ? MessageBoxButtons.AbortRetryIgnore :
                b.Contains(DialogResult.Yes) ? (b.Contains(DialogResult.Cancel) ? MessageBoxButtons.YesNoCancel : MessageBoxButtons.YesNo) :
                b.Contains(DialogResult.Retry) ? MessageBoxButtons.RetryCancel :
                b.Contains(DialogResult.Cancel) ? MessageBoxButtons.OKCancel : MessageBoxButtons.OK;
            var icon = args.Icon;
            MessageBoxIcon boxIcon =
                icon == null ? MessageBoxIcon.None :
                icon == SystemIcons.Error || icon == SystemIcons.Hand ? MessageBoxIcon.Error :
                icon == SystemIcons.Warning || icon == SystemIcons.Exclamation ? MessageBoxIcon.Warning :
                icon == SystemIcons.Question ? MessageBoxIcon.Question : MessageBoxIcon.Information;
            return Show(args.Owner, plain, args.Caption, buttons, boxIcon);
        }
    }
}

namespace DevExpress.XtraEditors.Controls
{
    public enum BorderStyles { Default, NoBorder, Simple, Flat, HotFlat, UltraFlat, Style3D, Office2003 }
    public enum ButtonPredefines { Glyph, Close, Right, Left, Up, Down, Ellipsis, Combo, Plus, Minus, Delete, OK, Search, Clear }
    public enum TextEditStyles { Standard, DisableTextEditor, HideTextEditor }
    public enum CheckBoxStyle { Default, CheckBox, Radio, SvgRadioButton02 }
    public enum CheckStyles { Standard, Radio, Default }

    public class EditorButton
    {
        public EditorButton() : this(ButtonPredefines.Ellipsis) { }
        public EditorButton(ButtonPredefines kind) { Kind = kind; }
        public ButtonPredefines Kind { get; set; }
    }

    public class EditorButtonCollection : Collection<EditorButton>
    {
        internal Action Changed;
        public void AddRange(EditorButton[] buttons) { foreach (var b in buttons) Add(b); }
        protected override void InsertItem(int index, EditorButton item) { base.InsertItem(index, item); Changed?.Invoke(); }
        protected override void RemoveItem(int index) { base.RemoveItem(index); Changed?.Invoke(); }
        protected override void ClearItems() { base.ClearItems(); Changed?.Invoke(); }
    }

    public class ButtonPressedEventArgs : EventArgs
    {
        public ButtonPressedEventArgs(EditorButton button) { Button = button; }
        public EditorButton Button { get; }
    }

    public delegate void ButtonPressedEventHandler(object sender, ButtonPressedEventArgs e);

    public class ChangingEventArgs : CancelEventArgs
    {
        public ChangingEventArgs(object oldValue, object newValue) { OldValue = oldValue; NewValue = newValue; }
        public object OldValue { get; }
        public object NewValue { get; set; }
    }

    public delegate void ChangingEventHandler(object sender, ChangingEventArgs e);
}

namespace DevExpress.XtraEditors.Mask
{
    public enum MaskType { None, Numeric, Simple, RegEx, DateTime }

    public class MaskProperties
    {
        public MaskType MaskType { get; set; }
        public string EditMask { get; set; }
        public bool UseMaskAsDisplayFormat { get; set; }
    }

    public class FormatInfo
    {
        public FormatType FormatType { get; set; }
    }

    /// <summary>
    /// Mask settings given by name ("mask", "MaskManagerType"). A numeric mask such as D0 lets only
    /// digits in; a simple mask limits the length and lets in letters and digits where the pattern
    /// has A or 0 and its own literal characters elsewhere.
    /// </summary>
    public class MaskSettings
    {
        private readonly Dictionary<string, object> values = new Dictionary<string, object>();
        internal MaskProperties Legacy { get; set; }

        public void Set(string name, object value) => values[name] = value;

        internal void Filter(TextBox box, KeyPressEventArgs e)
        {
            if (char.IsControl(e.KeyChar)) return;
            var mask = values.TryGetValue("mask", out var m) ? m as string : Legacy?.EditMask;
            if (string.IsNullOrEmpty(mask)) return;
            bool simple = values.TryGetValue("MaskManagerType", out var t) && t as Type == typeof(Data.Mask.SimpleMaskManager) || Legacy?.MaskType == MaskType.Simple;
            if (!simple)
            {
                if (mask.StartsWith("D") || mask.StartsWith("d") || mask.StartsWith("n0") || mask.StartsWith("N0")) e.Handled = !char.IsDigit(e.KeyChar);
                return;
            }
            int pos = box.SelectionStart;
            if (box.TextLength - box.SelectionLength >= mask.Length) { e.Handled = true; return; }
            if (pos >= mask.Length) { e.Handled = true; return; }
            char p = mask[pos];
            e.Handled = p == 'A' || p == 'a' ? !char.IsLetterOrDigit(e.KeyChar) : p == '0' || p == '9' ? !char.IsDigit(e.KeyChar) : e.KeyChar != p;
        }
    }
}

namespace DevExpress.XtraEditors.Repository
{
    using DevExpress.XtraEditors.Mask;

    public class RepositoryItem : ISupportInitialize
    {
        private bool readOnly;
        public string Name { get; set; }
        internal Action Changed;

        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public bool ReadOnly { get => readOnly; set { readOnly = value; Changed?.Invoke(); } }
        public void BeginInit() { }
        public void EndInit() => Changed?.Invoke();
    }

    public class RepositoryItemTextEdit : RepositoryItem
    {
        private char passwordChar;
        private bool useSystemPasswordChar, allowFocused = true;
        private BorderStyles borderStyle;

        public RepositoryItemTextEdit() { Appearance.Changed += (s, e) => Changed?.Invoke(); MaskSettings.Legacy = Mask; }

        internal void Attach(TextEdit edit) => Changed = edit.ApplyProperties;

        public char PasswordChar { get => passwordChar; set { passwordChar = value; Changed?.Invoke(); } }
        public bool UseSystemPasswordChar { get => useSystemPasswordChar; set { useSystemPasswordChar = value; Changed?.Invoke(); } }
        public bool AllowFocused { get => allowFocused; set { allowFocused = value; Changed?.Invoke(); } }
        public BorderStyles BorderStyle { get => borderStyle; set { borderStyle = value; Changed?.Invoke(); } }
        public MaskSettings MaskSettings { get; } = new MaskSettings();
        public MaskProperties Mask { get; } = new MaskProperties();
        public FormatInfo DisplayFormat { get; } = new FormatInfo();
    }

    public class RepositoryItemButtonEdit : RepositoryItemTextEdit
    {
        private TextEditStyles textEditStyle;

        public RepositoryItemButtonEdit() { Buttons.Changed = () => Changed?.Invoke(); }

        public EditorButtonCollection Buttons { get; } = new EditorButtonCollection();
        public TextEditStyles TextEditStyle { get => textEditStyle; set { textEditStyle = value; Changed?.Invoke(); } }
    }

    public class RepositoryItemMemoEdit : RepositoryItemTextEdit
    {
        private ScrollBars scrollBars;
        public ScrollBars ScrollBars { get => scrollBars; set { scrollBars = value; Changed?.Invoke(); } }
    }

    public class RepositoryItemComboBox : RepositoryItemButtonEdit
    {
        private readonly ComboBoxEdit owner;

        internal RepositoryItemComboBox(ComboBoxEdit owner)
        {
            this.owner = owner;
            Items = new ComboBoxItemCollection(owner);
            Changed = () =>
            {
                // A value the designer set as text before the list was closed stays selected.
                var text = owner.Text;
                owner.DropDownStyle = TextEditStyle == TextEditStyles.Standard ? ComboBoxStyle.DropDown : ComboBoxStyle.DropDownList;
                if (owner.SelectedIndex < 0 && text.Length > 0 && owner.FindStringExact(text) is int index && index >= 0) owner.SelectedIndex = index;
                Appearance.ApplyTo(owner);
            };
        }

        public ComboBoxItemCollection Items { get; }
    }

    /// <summary>As in DevExpress, the editor keeps its value when the list is cleared and filled again.</summary>
    public class ComboBoxItemCollection
    {
        private readonly ComboBoxEdit owner;
        private readonly ComboBox.ObjectCollection items;
        private object kept;
        internal ComboBoxItemCollection(ComboBoxEdit owner) { this.owner = owner; items = owner.Items; }

        public int Count => items.Count;
        public object this[int index] { get => items[index]; set => items[index] = value; }
        public void AddRange(System.Collections.ICollection values) { foreach (var v in values) items.Add(v); Restore(); }
        public int Add(object item) { var index = items.Add(item); Restore(); return index; }
        public void Insert(int index, object item) { items.Insert(index, item); Restore(); }
        public void RemoveAt(int index) => items.RemoveAt(index);
        public void Clear()
        {
            kept = owner.EditValue ?? kept;
            owner.settingValue = true;
            try { items.Clear(); } finally { owner.settingValue = false; }
        }

        private void Restore()
        {
            if (kept == null || owner.SelectedIndex >= 0) return;
            var index = items.IndexOf(kept);
            if (index < 0) index = owner.FindStringExact(kept.ToString());
            if (index < 0) return;
            owner.settingValue = true;
            try { owner.SelectedIndex = index; } finally { owner.settingValue = false; }
            kept = null;
        }
        public int IndexOf(object item) => items.IndexOf(item);
        public bool Contains(object item) => items.Contains(item);
        public System.Collections.IEnumerator GetEnumerator() => items.GetEnumerator();
    }

    public class RepositoryItemSpinEdit : RepositoryItemButtonEdit
    {
        private readonly SpinEdit owner;
        internal RepositoryItemSpinEdit(SpinEdit owner) { this.owner = owner; Changed = () => owner.ReadOnly = ReadOnly; }

        public decimal MinValue { get => owner.Minimum; set => owner.Minimum = value; }
        public decimal MaxValue { get => owner.Maximum; set => owner.Maximum = value; }
        public bool IsFloatValue { get => owner.DecimalPlaces > 0; set => owner.DecimalPlaces = value ? 2 : 0; }
    }

    public class RepositoryItemCheckEdit : RepositoryItem
    {
        private readonly CheckEdit owner;
        internal RepositoryItemCheckEdit(CheckEdit owner)
        {
            this.owner = owner;
            Appearance.Changed += (s, e) => { Appearance.ApplyTo(owner); if (Appearance.Options.UseTextOptions) owner.TextAlign = Appearance.TextOptions.ToContentAlignment(); };
            Changed = () => owner.AutoCheck = !ReadOnly;
        }

        public string Caption { get => owner.Text; set => owner.Text = value; }
        public CheckBoxOptions CheckBoxOptions { get; } = new CheckBoxOptions();
        public CheckStyles CheckStyle { get; set; }
        public int RadioGroupIndex { get; set; } = -1;
        public bool AutoWidth { get => owner.AutoSize; set => owner.AutoSize = value; }
        internal bool IsRadio => CheckStyle == CheckStyles.Radio || CheckBoxOptions.Style == CheckBoxStyle.Radio || CheckBoxOptions.Style == CheckBoxStyle.SvgRadioButton02;
    }

    public class CheckBoxOptions
    {
        public CheckBoxStyle Style { get; set; }
    }

    public class RepositoryItemToggleSwitch : RepositoryItem
    {
        private readonly Action update;
        private string onText = "On", offText = "Off";
        internal RepositoryItemToggleSwitch(Action update) { this.update = update; }
        public string OnText { get => onText; set { onText = value; update(); } }
        public string OffText { get => offText; set { offText = value; update(); } }
    }

    public class RepositoryItemProgressBar : RepositoryItem
    {
        private readonly ProgressBar owner;
        internal RepositoryItemProgressBar(ProgressBar owner) { this.owner = owner; }
        public int Maximum { get => owner.Maximum; set => owner.Maximum = value; }
        public int Minimum { get => owner.Minimum; set => owner.Minimum = value; }
    }

    /// <summary>Shows a value of a grid cell as a description with an image.</summary>
    public class RepositoryItemImageComboBox : RepositoryItem
    {
        public ImageCollection SmallImages { get; set; }
        public ImageComboBoxItemCollection Items { get; } = new ImageComboBoxItemCollection();

    }

    public class ImageComboBoxItem
    {
        public ImageComboBoxItem(string description, object value, int imageIndex) { Description = description; Value = value; ImageIndex = imageIndex; }
        internal string Description { get; }
        internal object Value { get; }
        internal int ImageIndex { get; }
    }

    public class ImageComboBoxItemCollection : Collection<ImageComboBoxItem>
    {
        public void Add(string description, object value, int imageIndex) => Add(new ImageComboBoxItem(description, value, imageIndex));
    }
}
