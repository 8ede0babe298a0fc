/*
 * Thin wrappers that fetch an SVG image at large or small size with the default palette, passing
 * the effect and optional device DPI straight through.
 */
using Daldevel.Images;
using Daldevel.RemoteDesktopManager.Managers;
using System.Drawing;

namespace SOLROTIA.Console.UI.Helper;

public static class ImageResourcesHelper
{
	public static Image GetDashboardLarge( string svgName, ImageEffect effect = ImageEffect.Normal, int? deviceDpi = null )
	{
		return ImageResources.GetSvgLargeImage( svgName, ImagePaletteType.Default, effect, deviceDpi );
	}

	public static Image GetDashboardSmall( string svgName, ImageEffect effect = ImageEffect.Normal, int? deviceDpi = null )
	{
		return ImageResources.GetSvgSmallImage( svgName, ImagePaletteType.Default, effect, deviceDpi );
	}
}
