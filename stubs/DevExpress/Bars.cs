// Stand-in for DevExpress WinForms (DevExpress.XtraBars, Ribbon, Docking): bar items, popup menus and the ribbon over ToolStrip, ContextMenuStrip and TabControl.
using System.Collections.ObjectModel;
using System.ComponentModel;
using DevExpress.Utils;
using DevExpress.Utils.Menu;
using DevExpress.XtraBars.Ribbon;

namespace DevExpress.XtraBars
{
    public enum BarItemVisibility { Always, Never, OnlyInCustomizing, OnlyInRuntime }
    public enum BarButtonStyle { Default, Check, DropDown, CheckDropDown }
    public enum BarCheckStyles { Standard, Radio }

    public class ItemClickEventArgs : EventArgs
    {
        public ItemClickEventArgs(BarItem item, BarItemLink link) { Item = item; Link = link; }
        public BarItem Item { get; }
        public BarItemLink Link { get; }
    }

    public delegate void ItemClickEventHandler(object sender, ItemClickEventArgs e);

    /// <summary>
    /// A command shown by every container that links it; each link gets its own ToolStripItem,
    /// kept in step with the item's caption, state and image.
    /// </summary>
    public class BarItem : Component
    {
        private readonly List<(ToolStripItem View, BarItemLink Link)> views = new List<(ToolStripItem, BarItemLink)>();
        private string caption;
        private bool enabled = true;
        private BarItemVisibility visibility;

        public BarItem() { ImageOptions.Changed = _ => UpdateViews(); }

        public event ItemClickEventHandler ItemClick;
        public string Name { get; set; }
        public int Id { get; set; }
        public object Tag { get; set; }
        public string Caption { get => caption; set { caption = value; UpdateViews(); } }
        public bool Enabled { get => enabled; set { enabled = value; UpdateViews(); } }
        public BarItemVisibility Visibility { get => visibility; set { visibility = value; UpdateViews(); } }
        public ImageOptions ImageOptions { get; } = new ImageOptions();
        internal IEnumerable<BarItem> Siblings { get; set; } = Enumerable.Empty<BarItem>();

        internal ToolStripItem CreateView(BarItemLink link, bool inMenu)
        {
            views.RemoveAll(v => v.View.IsDisposed);
            var view = NewView(link, inMenu);
            views.Add((view, link));
            UpdateView(view);
            return view;
        }

        protected virtual ToolStripItem NewView(BarItemLink link, bool inMenu)
        {
            ToolStripItem view = inMenu ? new ToolStripMenuItem() : new ToolStripButton { TextImageRelation = TextImageRelation.ImageAboveText };
            view.Click += (s, e) => OnClick(link);
            return view;
        }

        protected virtual void UpdateView(ToolStripItem view)
        {
            view.Text = Caption;
            view.Enabled = Enabled;
            view.Visible = Visibility != BarItemVisibility.Never;
            view.Image = view is ToolStripMenuItem ? ImageOptions.Image : ImageOptions.LargeImage ?? ImageOptions.Image;
        }

        protected void UpdateViews()
        {
            views.RemoveAll(v => v.View.IsDisposed);
            foreach (var v in views) UpdateView(v.View);
        }

        internal virtual void OnClick(BarItemLink link) => ItemClick?.Invoke(this, new ItemClickEventArgs(this, link));
    }

    public class BarBaseButtonItem : BarItem
    {
        private string hint;
        public string Hint { get => hint; set { hint = value; UpdateViews(); } }

        protected override void UpdateView(ToolStripItem view)
        {
            base.UpdateView(view);
            view.ToolTipText = Hint;
        }
    }

    public class BarButtonItem : BarBaseButtonItem
    {
        public bool VisibleInSearchMenu { get; set; } = true;
        public bool ActAsDropDown { get; set; }
        public BarButtonStyle ButtonStyle { get; set; }
        public IDXDropDownControl DropDownControl { get; set; }

        public void PerformClick() => OnClick(null);

        protected override ToolStripItem NewView(BarItemLink link, bool inMenu)
        {
            if (ButtonStyle != BarButtonStyle.DropDown || DropDownControl is not PopupMenu menu)
                return base.NewView(link, inMenu);
            // The drop-down lists the menu's links; unless the item acts as a drop-down only, a
            // click on the button part raises ItemClick.
            ToolStripDropDownItem view = inMenu ? new ToolStripMenuItem() : ActAsDropDown ? new ToolStripDropDownButton() : new ToolStripSplitButton();
            if (view is ToolStripSplitButton split) split.ButtonClick += (s, e) => OnClick(link);
            if (!inMenu) view.TextImageRelation = TextImageRelation.ImageAboveText;
            view.DropDownOpening += (s, e) => { view.DropDownItems.Clear(); menu.ItemLinks.AddViews(view.DropDownItems); };
            view.DropDownItems.Add(new ToolStripMenuItem());
            return view;
        }
    }

    public class BarCheckItem : BarItem
    {
        private bool isChecked;

        public event ItemClickEventHandler CheckedChanged;
        public BarCheckStyles CheckStyle { get; set; }
        public int GroupIndex { get; set; }
        public bool BindableChecked { get => Checked; set => Checked = value; }

        public bool Checked
        {
            get => isChecked;
            set
            {
                if (isChecked == value) return;
                isChecked = value;
                if (value && CheckStyle == BarCheckStyles.Radio)
                    foreach (var other in Siblings.OfType<BarCheckItem>())
                        if (other != this && other.CheckStyle == BarCheckStyles.Radio && other.GroupIndex == GroupIndex) other.Checked = false;
                UpdateViews();
                CheckedChanged?.Invoke(this, new ItemClickEventArgs(this, null));
            }
        }

        protected override void UpdateView(ToolStripItem view)
        {
            base.UpdateView(view);
            if (view is ToolStripMenuItem m) m.Checked = Checked;
            else if (view is ToolStripButton b) b.Checked = Checked;
        }

        internal override void OnClick(BarItemLink link)
        {
            Checked = CheckStyle == BarCheckStyles.Radio || !Checked;
            base.OnClick(link);
        }
    }

    public class BarHeaderItem : BarItem
    {
        protected override ToolStripItem NewView(BarItemLink link, bool inMenu) => new ToolStripLabel { Font = new Font(Control.DefaultFont, FontStyle.Bold) };
    }

    public class BarSubItem : BarItem
    {
        public BarSubItem() { ItemLinks = new BarItemLinkCollection(null); }

        public BarItemLinkCollection ItemLinks { get; }

        protected override ToolStripItem NewView(BarItemLink link, bool inMenu)
        {
            ToolStripDropDownItem view = inMenu ? new ToolStripMenuItem() : new ToolStripDropDownButton();
            view.DropDownOpening += (s, e) => { view.DropDownItems.Clear(); ItemLinks.AddViews(view.DropDownItems); };
            view.DropDownItems.Add(new ToolStripMenuItem());
            return view;
        }
    }

    public class BarItemLink
    {
        internal BarItemLink(BarItem item, bool beginGroup) { Item = item; BeginGroup = beginGroup; }
        public BarItem Item { get; }
        internal bool BeginGroup { get; }
    }

    public class BarItemLinkCollection : Collection<BarItemLink>
    {
        private readonly Action changed;
        internal BarItemLinkCollection(Action changed) { this.changed = changed; }

        public BarItemLink Add(BarItem item) => Add(item, false);

        internal BarItemLink Add(BarItem item, bool beginGroup)
        {
            var link = new BarItemLink(item, beginGroup);
            Add(link);
            return link;
        }

        protected override void InsertItem(int index, BarItemLink item) { base.InsertItem(index, item); changed?.Invoke(); }
        protected override void RemoveItem(int index) { base.RemoveItem(index); changed?.Invoke(); }

        internal void AddViews(ToolStripItemCollection target)
        {
            foreach (var link in this)
            {
                if (link.BeginGroup && target.Count > 0) target.Add(new ToolStripSeparator());
                target.Add(link.Item.CreateView(link, true));
            }
        }
    }

    public class LinkPersistInfo
    {
        public LinkPersistInfo(BarItem item) : this(item, false) { }
        public LinkPersistInfo(BarItem item, bool beginGroup) { Item = item; BeginGroup = beginGroup; }
        internal BarItem Item { get; }
        internal bool BeginGroup { get; }
    }

    public class LinksInfo
    {
        private readonly BarItemLinkCollection links;
        internal LinksInfo(BarItemLinkCollection links) { this.links = links; }
        public void AddRange(LinkPersistInfo[] infos) { foreach (var i in infos) links.Add(i.Item, i.BeginGroup); }
    }

    public class BarItems : Collection<BarItem>
    {
        public void AddRange(BarItem[] items) { foreach (var i in items) Add(i); }
        public void ForEach(Action<BarItem> action) { foreach (var i in this.ToList()) action(i); }

        protected override void InsertItem(int index, BarItem item)
        {
            base.InsertItem(index, item);
            item.Siblings = this;
        }
    }

    /// <summary>Holds the items of a form's menus; it shows no bars of its own.</summary>
    public class BarManager : Component, ISupportInitialize
    {
        public BarManager() { }
        public BarManager(IContainer container) { container?.Add(this); }

        public System.Windows.Forms.Control Form { get; set; }
        public BarItems Items { get; } = new BarItems();
        public Collection<BarDockControl> DockControls { get; } = new Collection<BarDockControl>();
        public int MaxItemId { get; set; }
        public void BeginInit() { }
        public void EndInit() { }
    }

    /// <summary>The edge area a bar manager docks bars in; empty, as no bars are docked.</summary>
    public class BarDockControl : Control
    {
        public BarDockControl() { Size = Size.Empty; }
        public BarManager Manager { get; set; }
    }

    /// <summary>A context menu of item links, shown as a ContextMenuStrip.</summary>
    public class PopupMenu : Component, IDXDropDownControl, ISupportInitialize
    {
        private ContextMenuStrip strip;

        public PopupMenu() { ItemLinks = new BarItemLinkCollection(null); LinksPersistInfo = new LinksInfo(ItemLinks); }
        public PopupMenu(IContainer container) : this() { container?.Add(this); }

        public string Name { get; set; }
        public BarManager Manager { get; set; }
        public RibbonControl Ribbon { get; set; }
        public BarItemLinkCollection ItemLinks { get; }
        public LinksInfo LinksPersistInfo { get; }
        public void BeginInit() { }
        public void EndInit() { }

        private ContextMenuStrip Build()
        {
            strip?.Dispose();
            strip = new ContextMenuStrip();
            ItemLinks.AddViews(strip.Items);
            return strip;
        }

        public void ShowPopup(Point screenPoint) => Build().Show(screenPoint);

        void IDXDropDownControl.Show(Control control, Point location) => Build().Show(control, location);

        protected override void Dispose(bool disposing)
        {
            if (disposing) strip?.Dispose();
            base.Dispose(disposing);
        }
    }
}

namespace DevExpress.XtraBars.Docking
{
    public class DockManager : Component, ISupportInitialize
    {
        public DockManager() { }
        public DockManager(IContainer container) { container?.Add(this); }

        public ContainerControl Form { get; set; }
        public TopZIndexList TopZIndexControls { get; } = new TopZIndexList();
        public void BeginInit() { }
        public void EndInit() { }

        public class TopZIndexList : List<string>
        {
            public void AddRange(string[] names) => base.AddRange(names);
        }
    }
}

namespace DevExpress.XtraBars.Ribbon
{
    public enum RibbonControlStyle { Default, Office2007, Office2010, Office2013, Office2019, Microsoft365 }
    public enum RibbonItemPanelStyle { Default, AutoSize, Classic }

    public class RibbonForm : XtraEditors.XtraForm
    {
        public RibbonControl Ribbon { get; set; }
    }

    public class RibbonCollection<T> : Collection<T>
    {
        private readonly Action changed;
        internal RibbonCollection(Action changed) { this.changed = changed; }
        public void AddRange(T[] items) { foreach (var i in items) Add(i); }
        public void ForEach(Action<T> action) { foreach (var i in this.ToList()) action(i); }
        protected override void InsertItem(int index, T item) { base.InsertItem(index, item); changed?.Invoke(); }
        protected override void RemoveItem(int index) { base.RemoveItem(index); changed?.Invoke(); }
    }

    public class RibbonPage : Component
    {
        private string text;
        internal Action Changed;

        public RibbonPage() { Groups = new RibbonCollection<RibbonPageGroup>(() => { foreach (var g in Groups) g.Changed = () => Changed?.Invoke(); Changed?.Invoke(); }); }

        public string Name { get; set; }
        public object Tag { get; set; }
        public string Text { get => text; set { text = value; Changed?.Invoke(); } }
        public RibbonCollection<RibbonPageGroup> Groups { get; }
    }

    public class RibbonPageGroup : Component
    {
        private string text;
        internal Action Changed;

        public RibbonPageGroup() { ItemLinks = new BarItemLinkCollection(() => Changed?.Invoke()); }

        public string Name { get; set; }
        public object Tag { get; set; }
        public string Text { get => text; set { text = value; Changed?.Invoke(); } }
        public bool AllowTextClipping { get; set; }
        public DefaultBoolean CaptionButtonVisible { get; set; } = DefaultBoolean.Default;
        public BarItemLinkCollection ItemLinks { get; }
    }

    public class RibbonQuickAccessToolbar
    {
        public bool ShowCustomizeItem { get; set; }
    }

    /// <summary>
    /// The ribbon: one tab per page, each holding a ToolStrip with the page's groups, separated
    /// and captioned by group, and their item links.
    /// </summary>
    public class RibbonControl : Control, ISupportInitialize
    {
        private readonly TabControl tabs = new TabControl { Dock = DockStyle.Fill };
        private bool building;

        public RibbonControl()
        {
            Dock = DockStyle.Top;
            Height = 100;
            Controls.Add(tabs);
            Pages = new RibbonCollection<RibbonPage>(Rebuild);
            ExpandCollapseItem.Visibility = BarItemVisibility.Never;
            SearchEditItem.Visibility = BarItemVisibility.Never;
        }

        public BarItems Items { get; } = new BarItems();
        public RibbonCollection<RibbonPage> Pages { get; }
        public BarButtonItem ExpandCollapseItem { get; } = new BarButtonItem();
        public BarButtonItem SearchEditItem { get; } = new BarButtonItem();
        public RibbonQuickAccessToolbar Toolbar { get; } = new RibbonQuickAccessToolbar();
        public int MaxItemId { get; set; }
        public RibbonItemPanelStyle ItemPanelStyle { get; set; }
        public RibbonControlStyle RibbonStyle { get; set; }
        public DefaultBoolean ShowApplicationButton { get; set; } = DefaultBoolean.Default;
        public DefaultBoolean ShowExpandCollapseButton { get; set; } = DefaultBoolean.Default;
        public bool ShowQatLocationSelector { get; set; }
        public bool ShowToolbarCustomizeItem { get; set; }

        public void BeginInit() { building = true; }
        public void EndInit() { building = false; Rebuild(); }

        private void Rebuild()
        {
            if (building) return;
            var selected = tabs.SelectedIndex;
            foreach (TabPage old in tabs.TabPages.Cast<TabPage>().ToList()) { tabs.TabPages.Remove(old); old.Dispose(); }
            foreach (var page in Pages)
            {
                page.Changed = Rebuild;
                foreach (var g in page.Groups) g.Changed = Rebuild;
                var tab = new TabPage(page.Text) { Tag = page };
                var strip = new ToolStrip { Dock = DockStyle.Fill, GripStyle = ToolStripGripStyle.Hidden, ImageScalingSize = new Size(32, 32) };
                foreach (var group in page.Groups)
                {
                    if (strip.Items.Count > 0) strip.Items.Add(new ToolStripSeparator());
                    if (!string.IsNullOrEmpty(group.Text)) strip.Items.Add(new ToolStripLabel(group.Text) { ForeColor = SystemColors.GrayText });
                    foreach (var link in group.ItemLinks)
                    {
                        if (link.BeginGroup) strip.Items.Add(new ToolStripSeparator());
                        strip.Items.Add(link.Item.CreateView(link, false));
                    }
                }
                tab.Controls.Add(strip);
                tabs.TabPages.Add(tab);
            }
            if (selected >= 0 && selected < tabs.TabCount) tabs.SelectedIndex = selected;
        }
    }
}

// Namespaces the forms import without using a type from them; a reference assembly only has a
// namespace that holds a type.
namespace DevExpress.XtraBars.Controls { internal static class NamespaceMarker { } }
namespace DevExpress.XtraBars.Docking2010 { internal static class NamespaceMarker { } }
