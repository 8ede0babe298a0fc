// Stand-in for DevExpress WinForms (DevExpress.Utils, Data, LookAndFeel, Skins): shared appearance, image and skin settings over System.Drawing.
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;

namespace DevExpress.Utils
{
    public enum DefaultBoolean { True, False, Default }
    public enum HorzAlignment { Default, Near, Center, Far }
    public enum VertAlignment { Default, Top, Center, Bottom }
    public enum WordWrap { Default, Wrap, NoWrap }
    public enum Trimming { Default, None, Character, Word, EllipsisCharacter, EllipsisWord, EllipsisPath }
    public enum FormatType { None, Numeric, DateTime, Custom }
    public enum GroupElementLocation { Default, BeforeText, AfterText }

    public class TextOptions
    {
        internal Action Changed;
        private WordWrap wordWrap;
        private Trimming trimming;
        private HorzAlignment hAlignment;
        private VertAlignment vAlignment;
        public WordWrap WordWrap { get => wordWrap; set { wordWrap = value; Changed?.Invoke(); } }
        public Trimming Trimming { get => trimming; set { trimming = value; Changed?.Invoke(); } }
        public HorzAlignment HAlignment { get => hAlignment; set { hAlignment = value; Changed?.Invoke(); } }
        public VertAlignment VAlignment { get => vAlignment; set { vAlignment = value; Changed?.Invoke(); } }

        internal StringFormat ToStringFormat()
        {
            var format = new StringFormat();
            if (WordWrap == WordWrap.NoWrap) format.FormatFlags |= StringFormatFlags.NoWrap;
            if (Trimming == Trimming.EllipsisCharacter) format.Trimming = StringTrimming.EllipsisCharacter;
            format.Alignment = HAlignment == HorzAlignment.Center ? StringAlignment.Center : HAlignment == HorzAlignment.Far ? StringAlignment.Far : StringAlignment.Near;
            format.LineAlignment = VAlignment == VertAlignment.Center ? StringAlignment.Center : VAlignment == VertAlignment.Bottom ? StringAlignment.Far : StringAlignment.Near;
            return format;
        }

        internal ContentAlignment ToContentAlignment()
        {
            int row = VAlignment == VertAlignment.Center ? 1 : VAlignment == VertAlignment.Bottom ? 2 : 0;
            int col = HAlignment == HorzAlignment.Center ? 1 : HAlignment == HorzAlignment.Far ? 2 : 0;
            return (ContentAlignment)(1 << (row * 4 + col));
        }
    }

    public class AppearanceOptions
    {
        internal Action Changed;
        private bool useFont, useForeColor, useBackColor, useTextOptions;
        public bool UseFont { get => useFont; set { useFont = value; Changed?.Invoke(); } }
        public bool UseForeColor { get => useForeColor; set { useForeColor = value; Changed?.Invoke(); } }
        public bool UseBackColor { get => useBackColor; set { useBackColor = value; Changed?.Invoke(); } }
        public bool UseTextOptions { get => useTextOptions; set { useTextOptions = value; Changed?.Invoke(); } }
        public bool UseLinkColor { get; set; }
    }

    /// <summary>Look of a control or element; owners listen to Changed and apply the used values.</summary>
    public class AppearanceObject
    {
        private Font font;
        private Color foreColor, backColor;

        public AppearanceObject()
        {
            Options.Changed = OnChanged;
            TextOptions.Changed = OnChanged;
        }

        public event EventHandler Changed;
        public AppearanceOptions Options { get; } = new AppearanceOptions();
        public TextOptions TextOptions { get; } = new TextOptions();
        public Font Font { get => font; set { font = value; OnChanged(); } }
        public Color ForeColor { get => foreColor; set { foreColor = value; OnChanged(); } }
        public Color BackColor { get => backColor; set { backColor = value; OnChanged(); } }

        private void OnChanged() => Changed?.Invoke(this, EventArgs.Empty);

        internal void ApplyTo(Control control)
        {
            if (Options.UseFont && Font != null) control.Font = Font;
            if (Options.UseForeColor && !ForeColor.IsEmpty) control.ForeColor = ForeColor;
            if (Options.UseBackColor && !BackColor.IsEmpty) control.BackColor = BackColor;
        }

        public SizeF CalcTextSize(GraphicsCache cache, string text, int width)
        {
            using var format = TextOptions.ToStringFormat();
            return cache.Graphics.MeasureString(text, Font ?? Control.DefaultFont, width, format);
        }

        public void DrawString(GraphicsCache cache, string text, Rectangle bounds)
        {
            using var brush = new SolidBrush(ForeColor.IsEmpty ? SystemColors.GrayText : ForeColor);
            DrawString(cache, text, bounds, brush);
        }

        public void DrawString(GraphicsCache cache, string text, Rectangle bounds, Brush brush)
        {
            using var format = TextOptions.ToStringFormat();
            cache.Graphics.DrawString(text, Font ?? Control.DefaultFont, brush, bounds, format);
        }
    }

    public class GraphicsCache
    {
        public GraphicsCache(Graphics graphics) { Graphics = graphics; }
        public Graphics Graphics { get; }
        public void DrawImage(Image image, Rectangle bounds) => Graphics.DrawImage(image, bounds);
    }

    public class ImageOptions
    {
        internal Action<Image> Changed;
        private Image image;
        public Image Image { get => image; set { image = value; Changed?.Invoke(value); } }
        public Image LargeImage { get; set; }
        private Icon icon;
        public Icon Icon { get => icon; set { icon = value; Changed?.Invoke(image); } }
    }

    public class HyperlinkClickEventArgs : EventArgs
    {
        public HyperlinkClickEventArgs(string link) { Link = link; }
        public string Link { get; }
    }

    public delegate void HyperlinkClickEventHandler(object sender, HyperlinkClickEventArgs e);

    /// <summary>Images by index for image combo cells.</summary>
    public class ImageCollection : Component
    {
        public ImageCollection() { }
        public ImageCollection(IContainer container) { container?.Add(this); }
        internal List<Image> Images { get; } = new List<Image>();
        public void AddImage(Image image) => Images.Add(image);
    }

    public class ToolTipController : Component
    {
        public ToolTipController() { }
        public ToolTipController(IContainer container) { container?.Add(this); }
    }

    /// <summary>
    /// Splits an HTML-like caption with &lt;href=link&gt;text&lt;/href&gt; parts into plain text and
    /// the link spans found in it.
    /// </summary>
    internal static class HrefText
    {
        private static readonly System.Text.RegularExpressions.Regex Href =
            new System.Text.RegularExpressions.Regex("<href\\s*=\\s*\"?([^\">]*)\"?\\s*>(.*?)</href>", System.Text.RegularExpressions.RegexOptions.IgnoreCase | System.Text.RegularExpressions.RegexOptions.Singleline);

        internal static string Parse(string text, List<(int Start, int Length, string Link)> links)
        {
            if (string.IsNullOrEmpty(text)) return text;
            var plain = new System.Text.StringBuilder();
            int last = 0;
            foreach (System.Text.RegularExpressions.Match m in Href.Matches(text))
            {
                plain.Append(text, last, m.Index - last);
                var link = m.Groups[1].Value;
                var caption = m.Groups[2].Value;
                links?.Add((plain.Length, caption.Length, link));
                plain.Append(caption);
                last = m.Index + m.Length;
            }
            plain.Append(text.Substring(last));
            return plain.ToString();
        }
    }
}

namespace DevExpress.Utils.Animation
{
    public enum WaitingAnimatorType { Default, Ring, Line }
}

namespace DevExpress.Utils.Menu
{
    /// <summary>A menu a drop-down button can open.</summary>
    public interface IDXDropDownControl
    {
        void Show(Control control, Point location);
    }
}

namespace DevExpress.Utils.Svg
{
    public enum SvgImageRenderingMode { Default, KeepAspectRatio, HighQuality }

    /// <summary>Holds the SVG document text read from a stream.</summary>
    public class SvgImage
    {
        public SvgImage(Stream stream)
        {
            using var reader = new StreamReader(stream);
            Document = System.Xml.Linq.XDocument.Parse(reader.ReadToEnd());
        }

        internal System.Xml.Linq.XDocument Document { get; }

        internal SizeF Size
        {
            get
            {
                var root = Document.Root;
                var viewBox = (string)root?.Attribute("viewBox");
                if (viewBox != null)
                {
                    var parts = viewBox.Split(new[] { ' ', ',' }, StringSplitOptions.RemoveEmptyEntries);
                    if (parts.Length == 4) return new SizeF(ParseFloat(parts[2]), ParseFloat(parts[3]));
                }
                return new SizeF(ParseFloat((string)root?.Attribute("width")), ParseFloat((string)root?.Attribute("height")));
            }
        }

        internal static float ParseFloat(string s)
        {
            if (string.IsNullOrEmpty(s)) return 0;
            s = new string(s.TakeWhile(c => char.IsDigit(c) || c == '.' || c == '-').ToArray());
            return float.TryParse(s, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out var f) ? f : 0;
        }
    }

    /// <summary>
    /// Renders the plain shapes of an SVG (rect, circle, ellipse, polygon) filled with their
    /// colour; paths are not drawn.
    /// </summary>
    public class SvgBitmap
    {
        private readonly SvgImage image;

        public SvgBitmap(SvgImage image) { this.image = image; }

        public static SvgBitmap FromStream(Stream stream) => new SvgBitmap(new SvgImage(stream));

        public Image Render(Size size, object palette, DefaultBoolean useDefaultPalette, DefaultBoolean useTransparentBackground)
        {
            var bitmap = new Bitmap(Math.Max(1, size.Width), Math.Max(1, size.Height), PixelFormat.Format32bppArgb);
            var source = image.Size;
            using var g = Graphics.FromImage(bitmap);
            g.SmoothingMode = SmoothingMode.AntiAlias;
            if (source.Width > 0 && source.Height > 0)
            {
                float sx = size.Width / source.Width, sy = size.Height / source.Height;
                if (XtraEditors.WindowsFormsSettings.SvgImageRenderingMode == SvgImageRenderingMode.KeepAspectRatio)
                    sx = sy = Math.Min(sx, sy);
                g.ScaleTransform(sx, sy);
            }
            foreach (var e in image.Document.Descendants())
            {
                var fillText = (string)e.Attribute("fill") ?? "#000000";
                if (fillText == "none") continue;
                Color fill;
                try { fill = ColorTranslator.FromHtml(fillText); } catch { continue; }
                using var brush = new SolidBrush(fill);
                float A(string name) => SvgImage.ParseFloat((string)e.Attribute(name));
                switch (e.Name.LocalName)
                {
                    case "rect": g.FillRectangle(brush, A("x"), A("y"), A("width"), A("height")); break;
                    case "circle": g.FillEllipse(brush, A("cx") - A("r"), A("cy") - A("r"), 2 * A("r"), 2 * A("r")); break;
                    case "ellipse": g.FillEllipse(brush, A("cx") - A("rx"), A("cy") - A("ry"), 2 * A("rx"), 2 * A("ry")); break;
                    case "polygon":
                        var n = ((string)e.Attribute("points") ?? "").Split(new[] { ' ', ',' }, StringSplitOptions.RemoveEmptyEntries).Select(SvgImage.ParseFloat).ToArray();
                        if (n.Length >= 6) g.FillPolygon(brush, Enumerable.Range(0, n.Length / 2).Select(i => new PointF(n[2 * i], n[2 * i + 1])).ToArray());
                        break;
                }
            }
            return bitmap;
        }
    }
}

namespace DevExpress.Utils.VisualEffects
{
    public class BadgeProperties
    {
        public string Text { get; set; }
        public Point Offset { get; set; }
        public bool AllowImage { get; set; }
        public ContentAlignment Location { get; set; } = ContentAlignment.TopRight;
    }

    public class BadgeAppearance : AppearanceObject { }

    /// <summary>A small text label shown over its target control.</summary>
    public class Badge
    {
        private readonly Label label = new Label { AutoSize = true, Visible = false, Padding = new Padding(2) };
        private bool visible;

        public Badge() { }

        public BadgeProperties Properties { get; } = new BadgeProperties();
        public Control TargetElement { get; set; }
        internal AdornerUIManager Manager { get; set; }

        public bool Visible
        {
            get => visible;
            set { visible = value; Update(); }
        }

        internal void Update()
        {
            var target = TargetElement;
            if (target?.Parent == null) return;
            if (label.Parent != target.Parent) target.Parent.Controls.Add(label);
            label.Text = Properties.Text;
            if (Manager != null)
            {
                var a = Manager.BadgeAppearance;
                if (a.Options.UseBackColor) label.BackColor = a.BackColor;
                if (a.Options.UseForeColor) label.ForeColor = a.ForeColor;
            }
            var offset = Manager?.BadgeProperties.Offset ?? Point.Empty;
            label.Location = new Point(target.Right - label.PreferredWidth + Properties.Offset.X + offset.X, target.Top + Properties.Offset.Y + offset.Y);
            label.Visible = visible && !string.IsNullOrEmpty(Properties.Text);
            label.BringToFront();
        }
    }

    public class AdornerUIManager : Component
    {
        public AdornerUIManager() { }
        public AdornerUIManager(IContainer container) { container?.Add(this); }

        public ContainerControl Owner { get; set; }
        public BadgeAppearance BadgeAppearance { get; } = new BadgeAppearance();
        public BadgeProperties BadgeProperties { get; } = new BadgeProperties();
        public AdornerElementCollection Elements => elements ??= new AdornerElementCollection(this);

        public class AdornerElementCollection : Collection<Badge>
        {
            private readonly AdornerUIManager owner;
            internal AdornerElementCollection(AdornerUIManager owner) { this.owner = owner; }
            protected override void InsertItem(int index, Badge item) { item.Manager = owner; base.InsertItem(index, item); }
        }

        private AdornerElementCollection elements;
    }
}

namespace DevExpress.Utils.Localization
{
    /// <summary>
    /// Supplies the texts of an area; Active is the one in use. The built-in text of an id is its
    /// name split into words.
    /// </summary>
    public class XtraLocalizer<T> where T : struct
    {
        private static XtraLocalizer<T> active;

        public static XtraLocalizer<T> Active
        {
            get => active ??= new XtraLocalizer<T>();
            set => active = value;
        }

        public virtual string GetLocalizedString(T id)
        {
            var name = id.ToString();
            return System.Text.RegularExpressions.Regex.Replace(name, "(?<=[a-z0-9])(?=[A-Z])", " ");
        }
    }

    public class XtraResXLocalizer<T> : XtraLocalizer<T> where T : struct { }
}

namespace DevExpress.Utils.Filtering.Internal { internal static class NamespaceMarker { } }
namespace DevExpress.Utils.Tooltip { internal static class NamespaceMarker { } }

namespace DevExpress.Data
{
    public enum UnboundColumnType { Bound, Integer, Decimal, DateTime, String, Boolean, Object }

    public class SelectionChangedEventArgs : EventArgs
    {
        public SelectionChangedEventArgs() { }
    }

    public delegate void SelectionChangedEventHandler(object sender, SelectionChangedEventArgs e);
}

namespace DevExpress.Data.Mask
{
    /// <summary>Marks a simple (character pattern) mask for MaskSettings.</summary>
    public class SimpleMaskManager { }
}

namespace DevExpress.Portable
{
    public struct PortablePadding
    {
        public PortablePadding(int all) { All = all; }
        public int All { get; }
        public static implicit operator Padding(PortablePadding p) => new Padding(p.All);
    }
}

namespace DevExpress.LookAndFeel
{
    public enum LookAndFeelStyle { Flat, UltraFlat, Style3D, Office2003, WindowsXP, Skin }

    /// <summary>The skin in use: a name plus the palette colours and properties stored for it.</summary>
    public class UserLookAndFeel
    {
        public static UserLookAndFeel Default { get; } = new UserLookAndFeel();
        public UserLookAndFeel ActiveLookAndFeel => UseDefaultLookAndFeel && this != Default ? Default : this;
        public LookAndFeelStyle Style { get; set; } = LookAndFeelStyle.Skin;
        public bool UseDefaultLookAndFeel { get; set; } = true;
        internal string SkinName { get; private set; } = "WXI Compact";
        internal string PaletteName { get; private set; } = "Default";

        public void SetSkinStyle(Skins.SkinSvgPalette palette)
        {
            SkinName = palette.SkinName;
            PaletteName = palette.Name;
        }
    }

    public static class DXSkinColors
    {
        public static class ForeColors
        {
            public static Color Information => Color.FromArgb(0, 114, 198);
        }
    }
}

namespace DevExpress.Skins
{
    using DevExpress.LookAndFeel;

    public enum SkinProductId { Common, Editors, Tab, Grid, Ribbon, Bars }

    public class SkinSvgPalette
    {
        private SkinSvgPalette(string skin, string name) { SkinName = skin; Name = name; }
        internal string SkinName { get; }
        internal string Name { get; }

        public static class WXICompact
        {
            public static SkinSvgPalette Default { get; } = new SkinSvgPalette("WXI Compact", "Default");
            public static SkinSvgPalette Darkness { get; } = new SkinSvgPalette("WXI Compact", "Darkness");
        }
    }

    public class SvgPaletteColor { public Color Value { get; set; } }

    public class SvgPalette
    {
        private readonly Dictionary<string, SvgPaletteColor> colors = new Dictionary<string, SvgPaletteColor>();
        public SvgPaletteColor this[string name] => colors.TryGetValue(name, out var c) ? c : colors[name] = new SvgPaletteColor();
    }

    public class SkinColors
    {
        private readonly Dictionary<string, Color> colors = new Dictionary<string, Color> { ["HyperLinkTextColor"] = Color.FromArgb(0, 102, 204) };
        public Color this[string name] { get => colors.TryGetValue(name, out var c) ? c : Color.Empty; set => colors[name] = value; }
    }

    public class SkinElement
    {
        public Dictionary<string, object> Properties { get; } = new Dictionary<string, object>();
    }

    /// <summary>Settings of one skin of one product area; kept per skin name.</summary>
    public class Skin
    {
        public const string DefaultSkinPaletteName = "DefaultSkinPalette";
        private static readonly Dictionary<string, Skin> skins = new Dictionary<string, Skin>();
        private readonly Dictionary<string, SvgPalette> palettes = new Dictionary<string, SvgPalette>();
        private readonly Dictionary<string, SkinElement> elements = new Dictionary<string, SkinElement>();

        public SvgPaletteCollection SvgPalettes => new SvgPaletteCollection(palettes);
        public Dictionary<string, object> Properties { get; } = new Dictionary<string, object>();
        public SkinColors Colors { get; } = new SkinColors();

        internal SkinElement GetElement(string name) => elements.TryGetValue(name, out var e) ? e : elements[name] = new SkinElement();

        internal static Skin Get(SkinProductId product, UserLookAndFeel lookAndFeel)
        {
            var key = product + "/" + (lookAndFeel ?? UserLookAndFeel.Default).ActiveLookAndFeel.SkinName;
            return skins.TryGetValue(key, out var s) ? s : skins[key] = new Skin();
        }

        public class SvgPaletteCollection
        {
            private readonly Dictionary<string, SvgPalette> palettes;
            internal SvgPaletteCollection(Dictionary<string, SvgPalette> palettes) { this.palettes = palettes; }
            public SvgPalette this[string name] => palettes.TryGetValue(name, out var p) ? p : palettes[name] = new SvgPalette();
        }
    }

    public static class CommonSkins { public static Skin GetSkin(UserLookAndFeel lookAndFeel) => Skin.Get(SkinProductId.Common, lookAndFeel); }
    public static class EditorsSkins { public static Skin GetSkin(UserLookAndFeel lookAndFeel) => Skin.Get(SkinProductId.Editors, lookAndFeel); }
    public static class TabSkins { public static Skin GetSkin(UserLookAndFeel lookAndFeel) => Skin.Get(SkinProductId.Tab, lookAndFeel); }

    public static class SkinManager
    {
        public static SkinElement GetSkinElement(SkinProductId product, UserLookAndFeel lookAndFeel, string elementName) => Skin.Get(product, lookAndFeel).GetElement(elementName);
    }
}
