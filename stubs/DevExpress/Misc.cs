// Stand-in for DevExpress WinForms (DevExpress.XtraRichEdit, XtraSplashScreen, XtraWaitForm): a rich text view over RichTextBox and wait forms shown over their owner.
using System.ComponentModel;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraRichEdit.API.Native;

namespace DevExpress.XtraRichEdit
{
    public enum RichEditViewType { PrintLayout, Draft, Simple }
    public enum DocumentLayoutUnit { Document, Twip, Pixel }
    public enum DocumentFormat { Undefined, PlainText, Rtf, Html, OpenXml }

    public class DocumentSaveOptions { public DocumentFormat CurrentFormat { get; set; } }
    public class RichEditControlOptions { public DocumentSaveOptions DocumentSaveOptions { get; } = new DocumentSaveOptions(); }

    public class SimpleView
    {
        private readonly RichTextBox owner;
        internal SimpleView(RichTextBox owner) { this.owner = owner; }
        public Color BackColor { get => owner.BackColor; set => owner.BackColor = value; }
        /// <summary>RichTextBox has no inner padding; the value is kept.</summary>
        public Padding Padding { get; set; }
    }

    public class RichEditViews
    {
        internal RichEditViews(RichTextBox owner) { SimpleView = new SimpleView(owner); }
        public SimpleView SimpleView { get; }
    }

    public class RichEditControl : RichTextBox
    {
        private BorderStyles borderStyle;

        public RichEditControl()
        {
            Document = new Document(this);
            Views = new RichEditViews(this);
        }

        public Document Document { get; }
        public RichEditViews Views { get; }
        public RichEditControlOptions Options { get; } = new RichEditControlOptions();
        public RichEditViewType ActiveViewType { get; set; }
        public DocumentLayoutUnit LayoutUnit { get; set; }
        public bool ShowCaretInReadOnly { get; set; } = true;

        public new BorderStyles BorderStyle
        {
            get => borderStyle;
            set { borderStyle = value; base.BorderStyle = value == BorderStyles.NoBorder ? System.Windows.Forms.BorderStyle.None : System.Windows.Forms.BorderStyle.Fixed3D; }
        }
    }
}

namespace DevExpress.XtraRichEdit.API.Native
{
    using DevExpress.XtraRichEdit;

    public class DocumentPosition
    {
        internal DocumentPosition(int position) { Position = position; }
        internal int Position { get; }
        public int ToInt() => Position;
    }

    public class DocumentRange
    {
        internal DocumentRange(int start, int length) { Start = new DocumentPosition(start); Length = length; End = new DocumentPosition(start + length); }
        internal DocumentPosition Start { get; }
        public DocumentPosition End { get; }
        public int Length { get; }
    }

    /// <summary>Character formatting of a range, applied when the update ends.</summary>
    public class CharacterProperties
    {
        internal CharacterProperties(DocumentRange range) { Range = range; }
        internal DocumentRange Range { get; }
        internal bool IsReset { get; private set; }
        public Color? ForeColor { get; set; }
        public bool? Bold { get; set; }
        public void Reset() { ForeColor = null; Bold = null; IsReset = true; }
    }

    public class Paragraph
    {
        internal Paragraph(DocumentRange range) { Range = range; }
        public DocumentRange Range { get; }
    }

    public class ParagraphCollection
    {
        private readonly RichTextBox box;
        internal ParagraphCollection(RichTextBox box) { this.box = box; }

        private List<Paragraph> Split()
        {
            var list = new List<Paragraph>();
            var text = box.Text;
            int start = 0;
            for (int i = 0; i <= text.Length; i++)
            {
                if (i == text.Length || text[i] == '\n') { list.Add(new Paragraph(new DocumentRange(start, i - start))); start = i + 1; }
            }
            return list;
        }

        public int Count => Split().Count;
        public Paragraph this[int index] => Split()[index];
    }

    /// <summary>The text of a RichEditControl with positions in characters.</summary>
    public class Document
    {
        private readonly RichTextBox box;
        private int updates;

        internal Document(RichTextBox box) { this.box = box; Paragraphs = new ParagraphCollection(box); }

        public int Length => box.TextLength;
        public DocumentRange Range => new DocumentRange(0, box.TextLength);
        public ParagraphCollection Paragraphs { get; }

        public DocumentPosition CaretPosition
        {
            get => new DocumentPosition(box.SelectionStart);
            set { box.SelectionStart = value.Position; box.SelectionLength = 0; box.ScrollToCaret(); }
        }

        public DocumentRange Selection
        {
            get => new DocumentRange(box.SelectionStart, box.SelectionLength);
            set => box.Select(value.Start.Position, value.Length);
        }

        public DocumentRange AppendText(string text)
        {
            int start = box.TextLength;
            box.Select(start, 0);
            box.SelectionColor = box.ForeColor;
            box.SelectionFont = box.Font;
            box.AppendText(text ?? string.Empty);
            return new DocumentRange(start, (text ?? string.Empty).Length);
        }

        public DocumentRange CreateRange(int start, int length)
        {
            start = Math.Max(0, Math.Min(start, box.TextLength));
            return new DocumentRange(start, Math.Max(0, Math.Min(length, box.TextLength - start)));
        }

        public void Delete(DocumentRange range)
        {
            box.Select(range.Start.Position, range.Length);
            bool readOnly = box.ReadOnly;
            box.ReadOnly = false;
            box.SelectedText = string.Empty;
            box.ReadOnly = readOnly;
        }

        public CharacterProperties BeginUpdateCharacters(DocumentRange range) => new CharacterProperties(range);

        public void EndUpdateCharacters(CharacterProperties properties)
        {
            int selStart = box.SelectionStart, selLength = box.SelectionLength;
            box.Select(properties.Range.Start.Position, properties.Range.Length);
            if (properties.IsReset)
            {
                box.SelectionColor = box.ForeColor;
                box.SelectionFont = box.Font;
            }
            if (properties.ForeColor is Color color) box.SelectionColor = color;
            if (properties.Bold is bool bold) box.SelectionFont = new Font(box.SelectionFont ?? box.Font, bold ? FontStyle.Bold : FontStyle.Regular);
            box.Select(selStart, selLength);
        }

        public void BeginUpdate() { if (updates++ == 0) box.SuspendLayout(); }
        public void EndUpdate() { if (--updates == 0) { box.ResumeLayout(); box.Invalidate(); } }
    }
}

namespace DevExpress.XtraRichEdit.Fields.Expression { internal static class NamespaceMarker { } }

namespace DevExpress.XtraWaitForm
{
    using DevExpress.Utils.Animation;

    /// <summary>A caption, an optional description and a running marquee bar.</summary>
    public class ProgressPanel : Panel
    {
        private readonly ProgressBar bar = new ProgressBar { Style = ProgressBarStyle.Marquee, Height = 6, Dock = DockStyle.Bottom };
        private string caption, description;

        public ProgressPanel()
        {
            Controls.Add(bar);
            DoubleBuffered = true;
            Appearance.Changed += (s, e) => Appearance.ApplyTo(this);
            AppearanceCaption.Changed += (s, e) => Invalidate();
            AppearanceDescription.Changed += (s, e) => Invalidate();
        }

        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public AppearanceObject AppearanceCaption { get; } = new AppearanceObject();
        public AppearanceObject AppearanceDescription { get; } = new AppearanceObject();
        public string Caption { get => caption; set { caption = value; Invalidate(); } }
        public string Description { get => description; set { description = value; Invalidate(); } }
        public bool ShowDescription { get; set; } = true;
        public bool AutoWidth { get; set; }
        public ContentAlignment ContentAlignment { get; set; }
        public int ImageHorzOffset { get; set; }
        public WaitingAnimatorType WaitAnimationType { get; set; }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            var area = new Rectangle(Padding.Left + ImageHorzOffset, Padding.Top, Width - Padding.Horizontal - ImageHorzOffset, Height - Padding.Vertical - bar.Height);
            var captionFont = AppearanceCaption.Options.UseFont && AppearanceCaption.Font != null ? AppearanceCaption.Font : Font;
            var descriptionFont = AppearanceDescription.Options.UseFont && AppearanceDescription.Font != null ? AppearanceDescription.Font : Font;
            bool showDescription = ShowDescription && !string.IsNullOrEmpty(Description);
            var captionHeight = showDescription ? area.Height / 2 : area.Height;
            TextRenderer.DrawText(e.Graphics, Caption, captionFont, new Rectangle(area.X, area.Y, area.Width, captionHeight), ForeColor, TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
            if (showDescription)
                TextRenderer.DrawText(e.Graphics, Description, descriptionFont, new Rectangle(area.X, area.Y + captionHeight, area.Width, area.Height - captionHeight), ForeColor, TextFormatFlags.Top | TextFormatFlags.EndEllipsis);
        }
    }

    public class WaitForm : XtraEditors.XtraForm
    {
        public WaitForm()
        {
            FormBorderStyle = FormBorderStyle.None;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
        }

        public virtual void SetCaption(string caption) => Text = caption;
        public virtual void SetDescription(string description) { }
    }
}

namespace DevExpress.XtraSplashScreen
{
    using DevExpress.XtraWaitForm;

    /// <summary>
    /// Shows a wait form of the given type over its parent form (or in the screen centre) until
    /// it is closed.
    /// </summary>
    public class SplashScreenManager : Component
    {
        private readonly Control parent;
        private readonly Type waitFormType;
        private WaitForm form;

        public SplashScreenManager() { }
        public SplashScreenManager(IContainer container) { container?.Add(this); }

        public SplashScreenManager(Form parentForm, Type waitFormType, bool useFadeIn, bool useFadeOut)
        {
            parent = parentForm;
            this.waitFormType = waitFormType;
        }

        public SplashScreenManager(UserControl parentControl, Type waitFormType, bool useFadeIn, bool useFadeOut, Type parentType)
        {
            parent = parentControl;
            this.waitFormType = waitFormType;
        }

        public int ClosingDelay { get; set; }
        public bool IsSplashFormVisible => form != null && !form.IsDisposed && form.Visible;

        public void ShowWaitForm()
        {
            if (IsSplashFormVisible) return;
            form = waitFormType != null ? (WaitForm)Activator.CreateInstance(waitFormType) : new WaitForm();
            form.SetCaption(XtraEditors.Controls.Localizer.Active.GetLocalizedString(XtraEditors.Controls.StringId.PleaseWait));
            var owner = parent?.FindForm() ?? Form.ActiveForm;
            if (owner != null && !owner.IsDisposed)
            {
                form.StartPosition = FormStartPosition.Manual;
                form.Location = new Point(owner.Left + (owner.Width - form.Width) / 2, owner.Top + (owner.Height - form.Height) / 2);
                form.Show(owner);
            }
            else
            {
                form.StartPosition = FormStartPosition.CenterScreen;
                form.Show();
            }
            form.Refresh();
        }

        public void SetWaitFormCaption(string caption)
        {
            if (form == null) return;
            form.SetCaption(caption);
            form.Refresh();
        }

        public void SetWaitFormDescription(string description)
        {
            if (form == null) return;
            form.SetDescription(description);
            form.Refresh();
        }

        public void CloseWaitForm()
        {
            var closing = form;
            form = null;
            if (closing == null || closing.IsDisposed) return;
            closing.Close();
            closing.Dispose();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) CloseWaitForm();
            base.Dispose(disposing);
        }
    }
}
