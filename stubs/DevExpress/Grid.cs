// Stand-in for DevExpress WinForms (DevExpress.XtraGrid): GridControl and its GridView over a DataGridView bound to the data source the code sets.
using System.Collections.ObjectModel;
using System.ComponentModel;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

namespace DevExpress.XtraGrid
{
    /// <summary>
    /// A read-only, whole-row DataGridView; the main view's columns pick the fields shown, by
    /// FieldName, in VisibleIndex order.
    /// </summary>
    public class GridControl : DataGridView
    {
        private BaseView mainView;

        public GridControl()
        {
            AutoGenerateColumns = false;
            ReadOnly = true;
            AllowUserToAddRows = false;
            AllowUserToDeleteRows = false;
            RowHeadersVisible = false;
            SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            MultiSelect = false;
            AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            BackgroundColor = SystemColors.Window;
            BorderStyle = BorderStyle.None;
        }

        public ViewCollection ViewCollection { get; } = new ViewCollection();
        public ViewCollection Views => ViewCollection;
        public BaseView FocusedView => MainView;

        public BaseView MainView
        {
            get => mainView;
            set
            {
                mainView = value;
                if (value != null && value.GridControl != this) value.GridControl = this;
                SyncColumns();
            }
        }

        internal void SyncColumns()
        {
            if (!IsHandleCreated || MainView is not ColumnView view) return;
            if (view.Columns.Count == 0) { AutoGenerateColumns = true; return; }
            AutoGenerateColumns = false;
            Columns.Clear();
            foreach (var c in view.Columns.Where(c => c.Visible).OrderBy(c => c.VisibleIndex))
            {
                Columns.Add(new DataGridViewColumn(new BoundItemCell())
                {
                    Name = c.Name ?? c.FieldName,
                    HeaderText = c.Caption ?? c.FieldName,
                    MinimumWidth = Math.Max(2, c.MinWidth),
                    Resizable = c.OptionsColumn.AllowSize && (view as GridView)?.OptionsCustomization.AllowColumnResizing != false ? DataGridViewTriState.True : DataGridViewTriState.False,
                    ReadOnly = !c.OptionsColumn.AllowEdit || (view as GridView)?.OptionsBehavior.Editable == false,
                    Tag = c,
                });
            }
            ApplyOptions();
        }

        private void ApplyOptions()
        {
            if (MainView is not GridView g) return;
            AllowUserToOrderColumns = g.OptionsCustomization.AllowColumnMoving;
            AllowUserToAddRows = g.OptionsBehavior.AllowAddRows == DefaultBoolean.True;
            ReadOnly = !g.OptionsBehavior.Editable;
        }

        // Binding may turn row adding back on from the list's AllowNew; the view's options win.
        protected override void OnBindingContextChanged(EventArgs e)
        {
            base.OnBindingContextChanged(e);
            ApplyOptions();
        }

        protected override void OnDataSourceChanged(EventArgs e)
        {
            base.OnDataSourceChanged(e);
            ApplyOptions();
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            SyncColumns();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (RowCount == 0 && MainView is GridView view)
            {
                var top = ColumnHeadersVisible ? ColumnHeadersHeight : 0;
                view.RaiseCustomDrawEmptyForeground(new CustomDrawEventArgs(new GraphicsCache(e.Graphics), new Rectangle(0, top, ClientSize.Width, ClientSize.Height - top)));
            }
        }
    }

    /// <summary>
    /// Reads its value from the row's item by the column's field name. Mono's grid reads every row
    /// with the properties of the first item's type, which fails on a list of interface items of
    /// several classes.
    /// </summary>
    internal class BoundItemCell : DataGridViewTextBoxCell
    {
        protected override object GetValue(int rowIndex)
        {
            var item = rowIndex >= 0 ? DataGridView.Rows[rowIndex].DataBoundItem : null;
            return item == null ? null : TypeDescriptor.GetProperties(item)[((GridColumn)OwningColumn.Tag).FieldName]?.GetValue(item);
        }
    }

    public class ViewCollection : Collection<BaseView>
    {
        public void AddRange(BaseView[] views) { foreach (var v in views) Add(v); }
    }
}

namespace DevExpress.XtraGrid.Columns
{
    public class OptionsColumn
    {
        public bool AllowFocus { get; set; } = true;
        public bool AllowEdit { get; set; } = true;
        public DefaultBoolean AllowGroup { get; set; } = DefaultBoolean.Default;
        public bool AllowMove { get; set; } = true;
        public bool AllowShowHide { get; set; } = true;
        public bool AllowSize { get; set; } = true;
    }

    public class GridColumn
    {
        public string Name { get; set; }
        public string Caption { get; set; }
        public string CustomizationCaption { get; set; }
        public string FieldName { get; set; }
        public bool Visible { get; set; }
        public int VisibleIndex { get; set; } = -1;
        public int MinWidth { get; set; }
        public object Tag { get; set; }
        public UnboundColumnType UnboundType { get; set; }
        public XtraEditors.Repository.RepositoryItem ColumnEdit { get; set; }
        public OptionsColumn OptionsColumn { get; } = new OptionsColumn();
    }

    public class GridColumnCollection : Collection<GridColumn>
    {
        internal Action Changed;
        public void AddRange(GridColumn[] columns) { foreach (var c in columns) Add(c); }
        protected override void InsertItem(int index, GridColumn item) { base.InsertItem(index, item); Changed?.Invoke(); }
    }
}

namespace DevExpress.XtraGrid.Views.Base
{
    public class BaseView : Component, ISupportInitialize
    {
        private GridControl gridControl;

        public string Name { get; set; }

        public GridControl GridControl
        {
            get => gridControl;
            set
            {
                if (gridControl == value) return;
                gridControl = value;
                if (value != null) { Attach(value); if (value.MainView == null) value.MainView = this; }
            }
        }

        protected virtual void Attach(GridControl grid) { }
        public void Focus() => gridControl?.Focus();
        public void BeginInit() { }
        public void EndInit() => gridControl?.SyncColumns();
    }

    public class ColumnView : BaseView
    {
        public ColumnView() { Columns.Changed = () => GridControl?.SyncColumns(); }
        public GridColumnCollection Columns { get; } = new GridColumnCollection();
    }

    public class CustomDrawEventArgs : EventArgs
    {
        public CustomDrawEventArgs(GraphicsCache cache, Rectangle bounds) { Cache = cache; Bounds = bounds; }
        public GraphicsCache Cache { get; }
        public Rectangle Bounds { get; }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        /// <summary>The grid has already painted its empty area when the event is raised.</summary>
        public void DefaultDraw() { }
    }

    public delegate void CustomDrawEventHandler(object sender, CustomDrawEventArgs e);

    public class RowCellCustomDrawEventArgs : EventArgs
    {
        private readonly DataGridViewCellPaintingEventArgs cell;

        public RowCellCustomDrawEventArgs(GridColumn column) { Column = column; }

        internal RowCellCustomDrawEventArgs(GridColumn column, DataGridViewCellPaintingEventArgs cell) : this(column)
        {
            this.cell = cell;
            Cache = new GraphicsCache(cell.Graphics);
        }

        public GridColumn Column { get; }
        public int RowHandle => cell?.RowIndex ?? -1;
        public Rectangle Bounds => cell?.CellBounds ?? Rectangle.Empty;
        public GraphicsCache Cache { get; }
        public bool Handled { get; set; }
        public void DefaultDraw() => cell?.Paint(cell.CellBounds, DataGridViewPaintParts.All);
    }

    public delegate void RowCellCustomDrawEventHandler(object sender, RowCellCustomDrawEventArgs e);
}

namespace DevExpress.XtraGrid.Views.Grid
{
    using DevExpress.XtraGrid.Views.Grid.ViewInfo;

    public class GridOptionsView { public bool ShowGroupPanel { get; set; } = true; }
    public class GridOptionsBehavior { public DefaultBoolean AllowAddRows { get; set; } = DefaultBoolean.Default; public bool Editable { get; set; } = true; }
    public class GridOptionsSelection { public bool EnableAppearanceFocusedCell { get; set; } = true; }

    public class GridOptionsCustomization
    {
        public bool AllowColumnMoving { get; set; } = true;
        public bool AllowColumnResizing { get; set; } = true;
        public bool AllowFilter { get; set; } = true;
        public bool AllowGroup { get; set; } = true;
    }

    public class RowClickEventArgs : MouseEventArgs
    {
        public RowClickEventArgs(MouseEventArgs e, int rowHandle) : base(e.Button, e.Clicks, e.X, e.Y, e.Delta) { RowHandle = rowHandle; }
        public int RowHandle { get; }
    }

    public delegate void RowClickEventHandler(object sender, RowClickEventArgs e);

    /// <summary>Row events of the grid control, raised with the view as sender.</summary>
    public class GridView : ColumnView
    {
        public GridView() { }
        public GridView(IContainer container) { container?.Add(this); }

        public GridOptionsView OptionsView { get; } = new GridOptionsView();
        public GridOptionsBehavior OptionsBehavior { get; } = new GridOptionsBehavior();
        public GridOptionsSelection OptionsSelection { get; } = new GridOptionsSelection();
        public GridOptionsCustomization OptionsCustomization { get; } = new GridOptionsCustomization();

        public event EventHandler DoubleClick;
        public event MouseEventHandler MouseMove;
        public event MouseEventHandler MouseDown;
        public event RowClickEventHandler RowClick;
        public event SelectionChangedEventHandler SelectionChanged;
        public event CustomDrawEventHandler CustomDrawEmptyForeground;
        public event RowCellCustomDrawEventHandler CustomDrawCell;

        protected override void Attach(GridControl grid)
        {
            grid.MouseMove += (s, e) => MouseMove?.Invoke(this, e);
            grid.MouseDown += (s, e) => MouseDown?.Invoke(this, e);
            grid.MouseDoubleClick += (s, e) => DoubleClick?.Invoke(this, e);
            grid.CellMouseClick += (s, e) =>
            {
                if (e.RowIndex < 0) return;
                var cell = grid.GetCellDisplayRectangle(Math.Max(0, e.ColumnIndex), e.RowIndex, false);
                RowClick?.Invoke(this, new RowClickEventArgs(new MouseEventArgs(e.Button, e.Clicks, cell.X + e.X, cell.Y + e.Y, e.Delta), e.RowIndex));
            };
            grid.SelectionChanged += (s, e) => SelectionChanged?.Invoke(this, new SelectionChangedEventArgs());
            grid.CellPainting += (s, e) =>
            {
                if (e.RowIndex < 0 || e.ColumnIndex < 0 || grid.Columns[e.ColumnIndex].Tag is not GridColumn column) return;
                var args = new RowCellCustomDrawEventArgs(column, e);
                CustomDrawCell?.Invoke(this, args);
                e.Handled = args.Handled;
            };
            // An image combo column shows the description of the item whose value the cell holds.
            grid.CellFormatting += (s, e) =>
            {
                if (e.ColumnIndex < 0 || grid.Columns[e.ColumnIndex].Tag is not GridColumn { ColumnEdit: XtraEditors.Repository.RepositoryItemImageComboBox combo }) return;
                var item = combo.Items.FirstOrDefault(i => Equals(i.Value, e.Value));
                if (item == null) return;
                e.Value = item.Description;
                e.FormattingApplied = true;
            };
        }

        internal void RaiseCustomDrawEmptyForeground(CustomDrawEventArgs e) => CustomDrawEmptyForeground?.Invoke(this, e);

        public GridHitInfo CalcHitInfo(Point point)
        {
            var hit = GridControl?.HitTest(point.X, point.Y);
            bool row = hit != null && hit.RowIndex >= 0 && (hit.Type == DataGridViewHitTestType.Cell || hit.Type == DataGridViewHitTestType.RowHeader);
            return new GridHitInfo(row ? GridHitTest.Row : GridHitTest.None, row ? hit.RowIndex : int.MinValue);
        }

        /// <summary>Rows show the list in its own order, so a row handle is the list index.</summary>
        public int GetDataSourceRowIndex(int rowHandle) => rowHandle;

        public void InvalidateRect(Rectangle rect) => GridControl?.Invalidate(rect);

        public void RefreshData()
        {
            if (GridControl?.DataSource is BindingSource source) source.ResetBindings(false);
            GridControl?.Refresh();
        }
    }
}

namespace DevExpress.XtraGrid.Views.Grid.ViewInfo
{
    public enum GridHitTest { None, Row, Column, EmptyRow }

    public class GridHitInfo
    {
        internal GridHitInfo(GridHitTest hitTest, int rowHandle) { HitTest = hitTest; RowHandle = rowHandle; }
        public GridHitTest HitTest { get; }
        public int RowHandle { get; }
    }
}

namespace DevExpress.XtraGrid.Views.Card { internal static class NamespaceMarker { } }
namespace DevExpress.XtraGrid.Views.Layout.Events { internal static class NamespaceMarker { } }
