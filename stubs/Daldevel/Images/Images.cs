// Stand-in for the maker's image library (Daldevel.Images) and its image resources: palette types, effects and
// colours as the desktop program names them; every image is a blank placeholder of the asked size, drawn through
// the program's own ISvgConverterService when one is set.
using System.Drawing;
using Daldevel.Images;
using Daldevel.Images.Managers;

namespace Daldevel.Images
{
    public enum ImageEffect { None, Normal, RoundGlow }

    public enum ImagePaletteType
    {
        Default, Active, Blue, Color, Colorful, Consumer, Custom, Danger, Dark, Error, FolderPadlockIconColor,
        Information, MonochromeThemedHeader, NewConnectionIconColor, NoTheme, Off, Origin, PrimaryColor,
        Professional_Green, Professional_Red, SafeAreaSection, SmallColor, Success, TabOrange, Visual, Warning
    }

    /// <summary>An ARGB colour of the image library.</summary>
    public struct Color
    {
        public byte A, R, G, B;

        public static Color FromArgb(int red, int green, int blue) => new Color { A = 255, R = (byte)red, G = (byte)green, B = (byte)blue };

        public System.Drawing.Color ToDrawingColor() => System.Drawing.Color.FromArgb(A, R, G, B);
    }

    /// <summary>Converts SVG text to an image and applies an effect; the application hands it in.</summary>
    public interface ISvgConverterService
    {
        Image ApplyEffect(Image image, System.Drawing.Color palette, ImageEffect? effect);

        Image Convert(string svgText, string name, int size);
    }

    /// <summary>How images are scaled when drawn at another size.</summary>
    public static class DpiManager
    {
        public static System.Drawing.Drawing2D.InterpolationMode InterpolationMode => System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
    }

    public class ImagePaletteDefinition
    {
        public Color Color { get; set; }
    }
}

namespace Daldevel.Images.Managers
{
    public static class ImagePaletteManager
    {
        private static readonly Dictionary<ImagePaletteType, ImagePaletteDefinition> definitions = new();

        public static Images.Color DefaultColor => Images.Color.FromArgb(0, 0, 0);

        public static ImagePaletteDefinition GetDefinition(ImagePaletteType type)
        {
            if (!definitions.TryGetValue(type, out var definition))
            {
                definitions[type] = definition = new ImagePaletteDefinition { Color = DefaultColor };
            }

            return definition;
        }
    }
}

namespace Daldevel.RemoteDesktopManager.Managers
{
    /// <summary>Names of the SVG images the program asks for.</summary>
    public static class SvgNames
    {
        public const string Checked = "Checked";
        public const string DaldevelGateway = "DaldevelGateway";
        public const string EncryptionKey = "EncryptionKey";
        public const string Error = "Error";
        public const string Export = "Export";
        public const string Information = "Information";
        public const string Lock = "Lock";
        public const string New = "New";
        public const string SOLROTIA = "SOLROTIA";
    }

    public static class ImageResources
    {
        private const int SmallSize = 16;
        private const int LargeSize = 32;

        public static ISvgConverterService SvgConverterService { get; set; }

        public static Image SectionInformationLarge => GetSvgLargeImage("SectionInformation");

        public static Image GetRibbonLarge(string name) => GetSvgLargeImage(name);

        public static Image GetRibbonSmall(string name) => GetSvgSmallImage(name);

        public static Image GetSvgLargeImage(string svgName, ImagePaletteType palette = ImagePaletteType.Default, ImageEffect effect = ImageEffect.Normal, int? deviceDpi = null)
            => GetImage(svgName, ImagePaletteManager.GetDefinition(palette).Color.ToDrawingColor(), effect, LargeSize, deviceDpi);

        public static Image GetSvgLargeImage(string svgName, ImagePaletteDefinition parameters)
            => GetImage(svgName, (parameters ?? ImagePaletteManager.GetDefinition(ImagePaletteType.Default)).Color.ToDrawingColor(), ImageEffect.Normal, LargeSize, null);

        public static Image GetSvgSmallImage(string svgName, ImagePaletteType palette = ImagePaletteType.Default, ImageEffect effect = ImageEffect.Normal, int? deviceDpi = null)
            => GetImage(svgName, ImagePaletteManager.GetDefinition(palette).Color.ToDrawingColor(), effect, SmallSize, deviceDpi);

        public static Image GetSvgSmallImage(string svgName, System.Drawing.Color color)
            => GetImage(svgName, color, ImageEffect.Normal, SmallSize, null);

        /// <summary>The SVG text of an image: a blank square of the palette's size.</summary>
        public static string GetSvgRaw(string svgName, System.Drawing.Color palette)
            => "<svg xmlns=\"http://www.w3.org/2000/svg\" viewBox=\"0 0 32 32\" width=\"32\" height=\"32\"></svg>";

        private static Image GetImage(string svgName, System.Drawing.Color palette, ImageEffect effect, int size, int? deviceDpi)
        {
            size = size * (deviceDpi ?? 96) / 96;
            var image = SvgConverterService?.Convert(GetSvgRaw(svgName, palette), svgName, size) ?? new Bitmap(size, size);
            return SvgConverterService?.ApplyEffect(image, palette, effect) ?? image;
        }
    }
}
