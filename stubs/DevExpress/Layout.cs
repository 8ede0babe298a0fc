// Stand-in for DevExpress WinForms (DevExpress.XtraLayout, XtraDataLayout, XtraTab): layout items placed on a panel at their designed bounds, and tabs over TabControl.
using System.Collections.ObjectModel;
using System.ComponentModel;
using DevExpress.Utils;
using DevExpress.XtraLayout.Utils;

namespace DevExpress.XtraLayout
{
    public enum SizeConstraintsType { Default, SupportHorzAlignment, Custom }

    public class OptionsCustomizationForm
    {
        public Rectangle DesignTimeCustomizationFormPositionAndSize { get; set; }
    }

    public class BaseLayoutItem : Component, ISupportInitialize
    {
        private LayoutVisibility visibility;
        internal Action Changed;

        public string Name { get; set; }
        public string Text { get; set; }
        public object Tag { get; set; }
        public bool TextVisible { get; set; } = true;
        public Point Location { get; set; }
        public Size Size { get; set; }
        public Size TextSize { get; set; }
        public LayoutVisibility Visibility { get => visibility; set { visibility = value; Changed?.Invoke(); } }
        public void BeginInit() { }
        public void EndInit() => Changed?.Invoke();

        /// <summary>The height the item takes in its group, which a group changes as it is expanded or collapsed.</summary>
        internal virtual int Height => Size.Height;

        /// <summary>Places the item's content inside bounds given in the layout control's coordinates.</summary>
        internal virtual void Arrange(Control host, Point origin, bool visible) { }
    }

    /// <summary>As in DevExpress, a control item without a control whose text is hidden.</summary>
    public class EmptySpaceItem : LayoutControlItem
    {
        public EmptySpaceItem() { TextVisible = false; }
        public bool AllowHotTrack { get; set; }
    }

    public class LayoutControlItem : BaseLayoutItem
    {
        private Label label;

        public Control Control { get; set; }
        public Size MinSize { get; set; }
        public Size MaxSize { get; set; }
        public SizeConstraintsType SizeConstraintsType { get; set; }
        public HorzAlignment ContentHorzAlignment { get; set; }
        public Utils.Padding Padding { get; set; } = new Utils.Padding(2, 2, 2, 2);

        internal override void Arrange(Control host, Point origin, bool visible)
        {
            visible &= Visibility != LayoutVisibility.Never;
            var outer = LayoutControl.Place(host, new Rectangle(origin.X + Location.X, origin.Y + Location.Y, Size.Width, Size.Height));
            var bounds = new Rectangle(outer.X + Padding.Left, outer.Y + Padding.Top,
                outer.Width - Padding.Left - Padding.Right, outer.Height - Padding.Top - Padding.Bottom);
            if (TextVisible && !string.IsNullOrEmpty(Text))
            {
                if (label == null) { label = new Label { AutoSize = false, TextAlign = ContentAlignment.MiddleLeft }; host.Controls.Add(label); }
                var width = TextSize.Width > 0 ? TextSize.Width : TextRenderer.MeasureText(Text, host.Font).Width;
                label.Text = Text;
                label.Bounds = new Rectangle(bounds.X, bounds.Y, width, Math.Min(bounds.Height, 20));
                label.Visible = visible;
                bounds = new Rectangle(bounds.X + width + 5, bounds.Y, Math.Max(0, bounds.Width - width - 5), bounds.Height);
            }
            else if (label != null) label.Visible = false;
            if (Control == null) return;
            if (Control.Parent != host) host.Controls.Add(Control);
            // As in DevExpress, the item places its control: a Dock set on the control does nothing.
            Control.Dock = DockStyle.None;
            if (ContentHorzAlignment == HorzAlignment.Center && Control.AutoSize)
            {
                var w = Control.PreferredSize.Width;
                bounds = new Rectangle(bounds.X + Math.Max(0, (bounds.Width - w) / 2), bounds.Y, Math.Min(w, bounds.Width), bounds.Height);
            }
            Control.Bounds = bounds;
            Control.Visible = visible;
        }
    }

    public class LayoutItemCollection : Collection<BaseLayoutItem>
    {
        internal Action Changed;
        public void AddRange(BaseLayoutItem[] items) { foreach (var i in items) Add(i); }
        protected override void InsertItem(int index, BaseLayoutItem item) { base.InsertItem(index, item); item.Changed = () => Changed?.Invoke(); Changed?.Invoke(); }
    }

    public class LayoutControlGroup : BaseLayoutItem
    {
        private const int HeaderHeight = 30;
        private GroupBox frame;
        private XtraEditors.SimpleButton expandButton;
        private bool expanded = true;

        public LayoutControlGroup() { Items.Changed = () => Changed?.Invoke(); }

        public LayoutItemCollection Items { get; } = new LayoutItemCollection();
        public DefaultBoolean EnableIndentsWithoutBorders { get; set; } = DefaultBoolean.Default;
        public bool GroupBordersVisible { get; set; } = true;
        public bool ExpandButtonVisible { get; set; }
        public bool Expanded { get => expanded; set { expanded = value; Changed?.Invoke(); } }
        public bool ExpandOnDoubleClick { get; set; }
        public LayoutMode LayoutMode { get; set; }
        public FlowDirection FlowDirection { get; set; }
        public GroupElementLocation HeaderButtonsLocation { get; set; }
        public bool AllowHtmlStringInCaption { get; set; }

        private int Indent => GroupBordersVisible ? 10 : EnableIndentsWithoutBorders == DefaultBoolean.False ? 10 : 0;
        private int ContentTop => Indent + (GroupBordersVisible && TextVisible ? 15 : 0);

        /// <summary>As in DevExpress, a collapsed group is its header; an expanded one grows to hold its items.</summary>
        internal override int Height => GroupBordersVisible && !Expanded ? HeaderHeight
            : Math.Max(Size.Height, ContentTop + Indent + Items.Select(i => i.Location.Y + Shift(i) + i.Height).DefaultIfEmpty(0).Max());

        /// <summary>How far an item moves down as the items above it have grown (or up as they have shrunk).</summary>
        private int Shift(BaseLayoutItem item) => Items.Where(above => above.Location.Y + above.Size.Height <= item.Location.Y
                && above.Location.X < item.Location.X + item.Size.Width && item.Location.X < above.Location.X + above.Size.Width)
            .Sum(above => above.Height - above.Size.Height);

        internal override void Arrange(Control host, Point origin, bool visible)
        {
            visible &= Visibility != LayoutVisibility.Never;
            var at = new Point(origin.X + Location.X, origin.Y + Location.Y);
            if (GroupBordersVisible)
            {
                if (frame == null) { frame = new GroupBox(); host.Controls.Add(frame); frame.SendToBack(); }
                frame.Text = TextVisible ? Text : string.Empty;
                frame.Bounds = LayoutControl.Place(host, new Rectangle(at, new Size(Size.Width, Height)));
                frame.Visible = visible;
                if (ExpandButtonVisible)
                {
                    // The header's expand button, after the caption.
                    if (expandButton == null) { expandButton = new XtraEditors.SimpleButton(); expandButton.Click += (s, e) => Expanded = !Expanded; host.Controls.Add(expandButton); }
                    expandButton.Text = Expanded ? "-" : "+";
                    expandButton.Bounds = new Rectangle(frame.Left + 16 + TextRenderer.MeasureText(frame.Text, frame.Font).Width, frame.Top, 18, 18);
                    expandButton.Visible = visible;
                    expandButton.BringToFront();
                }
            }
            foreach (var item in Items) item.Arrange(host, new Point(at.X + Indent, at.Y + ContentTop + Shift(item)), visible && Expanded);
        }
    }

    /// <summary>
    /// A panel that puts each item's control at the item's place in the Root group; as in DevExpress,
    /// the Root group fills the panel, so the designed places grow in proportion with it, and the panel
    /// scrolls over a Root group that its expanded groups make taller than the panel.
    /// </summary>
    public class LayoutControl : Panel, ISupportInitialize, XtraEditors.IStyleController
    {
        private LayoutControlGroup root;
        private bool initializing;
        private int height;

        public LayoutControl() { AutoScroll = true; }

        public OptionsCustomizationForm OptionsCustomizationForm { get; } = new OptionsCustomizationForm();

        public LayoutControlGroup Root
        {
            get => root;
            set { root = value; if (value != null) value.Changed = Arrange; Arrange(); }
        }

        public void BeginInit() => initializing = true;
        public void EndInit() { initializing = false; Arrange(); }

        protected override void OnResize(EventArgs e) { base.OnResize(e); Arrange(); }

        /// <summary>Designed bounds in the Root group, stretched as the panel is larger than the group, at the scrolled place.</summary>
        internal static Rectangle Place(Control host, Rectangle designed)
        {
            if (host is not LayoutControl { root: { Size: { Width: > 0, Height: > 0 } size } } layout) return designed;
            float sx = Math.Max(1f, layout.ClientSize.Width / (float)size.Width), sy = Math.Max(1f, layout.ClientSize.Height / (float)layout.height);
            var scrolled = layout.AutoScrollPosition;
            return Rectangle.FromLTRB((int)(designed.Left * sx) + scrolled.X, (int)(designed.Top * sy) + scrolled.Y, (int)(designed.Right * sx) + scrolled.X, (int)(designed.Bottom * sy) + scrolled.Y);
        }

        internal void Arrange()
        {
            if (initializing || root == null) return;
            height = root.Height;
            SuspendLayout();
            root.Arrange(this, Point.Empty, true);
            ResumeLayout();
        }
    }
}

namespace DevExpress.XtraLayout.Utils
{
    public enum LayoutMode { Regular, Flow, Table }
    public enum LayoutVisibility { Always, Never, OnlyInCustomization, OnlyInRuntime }

    public struct Padding
    {
        public Padding(int left, int right, int top, int bottom) { Left = left; Right = right; Top = top; Bottom = bottom; }
        public int Left { get; }
        public int Right { get; }
        public int Top { get; }
        public int Bottom { get; }
    }
}

namespace DevExpress.XtraLayout.Customization.Controls { internal static class NamespaceMarker { } }
namespace DevExpress.XtraLayout.Resizing { internal static class NamespaceMarker { } }

namespace DevExpress.XtraDataLayout
{
    public class DataLayoutControl : XtraLayout.LayoutControl
    {
        public bool AllowCustomization { get; set; }
    }
}

namespace DevExpress.XtraTab
{
    /// <summary>A tab page; hiding it takes it out of its tab control, showing puts it back in order.</summary>
    public class XtraTabPage : TabPage
    {
        private bool pageVisible = true;
        internal XtraTabControl Owner { get; set; }

        public bool PageVisible
        {
            get => pageVisible;
            set { pageVisible = value; Owner?.SyncPages(); }
        }
    }

    public class XtraTabControl : TabControl, ISupportInitialize
    {
        private readonly List<XtraTabPage> pages = new List<XtraTabPage>();
        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }
        private DefaultBoolean showTabHeader = DefaultBoolean.Default;
        private Size itemSize;

        public XtraTabControl() { TabPages = new XtraTabPageCollection(this); }

        public new XtraTabPageCollection TabPages { get; }

        public XtraTabPage SelectedTabPage
        {
            get => SelectedTab as XtraTabPage;
            set => SelectedTab = value;
        }

        public DefaultBoolean ShowTabHeader
        {
            get => showTabHeader;
            set
            {
                showTabHeader = value;
                if (value == DefaultBoolean.False)
                {
                    itemSize = ItemSize;
                    Appearance = TabAppearance.FlatButtons;
                    ItemSize = new Size(0, 1);
                    SizeMode = TabSizeMode.Fixed;
                }
                else if (itemSize != Size.Empty)
                {
                    Appearance = TabAppearance.Normal;
                    SizeMode = TabSizeMode.Normal;
                    ItemSize = itemSize;
                }
            }
        }

        internal void SyncPages()
        {
            var selected = SelectedTab;
            base.TabPages.Clear();
            foreach (var p in pages.Where(p => p.PageVisible)) base.TabPages.Add(p);
            if (selected != null && base.TabPages.Contains(selected)) SelectedTab = selected;
        }

        public class XtraTabPageCollection : IEnumerable<XtraTabPage>
        {
            private readonly XtraTabControl owner;
            internal XtraTabPageCollection(XtraTabControl owner) { this.owner = owner; }

            public int Count => owner.pages.Count;
            public XtraTabPage this[int index] => owner.pages[index];
            public void Add(XtraTabPage page) { page.Owner = owner; owner.pages.Add(page); owner.SyncPages(); }
            public void AddRange(XtraTabPage[] pages) { foreach (var p in pages) { p.Owner = owner; owner.pages.Add(p); } owner.SyncPages(); }
            public IEnumerator<XtraTabPage> GetEnumerator() => owner.pages.GetEnumerator();
            System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => GetEnumerator();
        }
    }
}
