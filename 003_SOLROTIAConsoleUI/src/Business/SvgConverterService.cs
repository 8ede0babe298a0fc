/*
 * Turns SVG markup into bitmaps with DevExpress SvgBitmap and can place an image over a rendered
 * background. Convert renders a square of the requested size after setting the global SVG
 * rendering mode to keep aspect ratio. ApplyEffect returns the image unchanged unless the effect
 * is RoundGlow. In that case, ApplyRoundGlow draws the image unscaled at the top-left of a
 * background SVG rendered at the image's size in the given palette.
 */
using System.Drawing;
using System.IO;
using System.Text;
using Daldevel.Images;
using Daldevel.RemoteDesktopManager.Managers;
using DevExpress.Utils;
using DevExpress.Utils.Svg;
using DevExpress.XtraEditors;
using Color = System.Drawing.Color;

namespace SOLROTIA.Console.UI.Business
{
	internal class SvgConverterService : ISvgConverterService
	{
		public Image ApplyEffect(
		  Image image,
		  Color palette,
		  ImageEffect? effect)
		{
			// This reduces to effect == RoundGlow. The HasValue term keeps a null effect from
			// matching even if RoundGlow were the enum's default value.
			return (effect.GetValueOrDefault() != ImageEffect.RoundGlow ? 0 : (effect.HasValue ? 1 : 0)) == 0 ? 
				image : ApplyRoundGlow(image, palette);
		}

		public Image Convert(string svgText, string name, int size)
		{
			WindowsFormsSettings.SvgImageRenderingMode = SvgImageRenderingMode.KeepAspectRatio;
			
			using (MemoryStream memoryStream = new MemoryStream(Encoding.UTF8.GetBytes(svgText)))
			{
				// The result is cast with as, so a rendered image that is not a Bitmap comes back
				// as null.
				return SvgBitmap.FromStream(memoryStream).Render(new Size(size, size), null, 
					DefaultBoolean.Default, DefaultBoolean.Default) as Bitmap;
			}
		}

		private static Image ApplyRoundGlow(Image image, Color palette)
		{
			if (image == null)
				return null;
			
			using (var memoryStream =
			       new MemoryStream(
				       Encoding.UTF8.GetBytes(ImageResources.GetSvgRaw("ConnectionStatusBackground", palette))))
			{
				var bitmap = new SvgBitmap(new SvgImage(memoryStream)).Render(
					new Size(image.Width, image.Height), null, DefaultBoolean.Default, DefaultBoolean.Default);
				
				using (Graphics graphics = Graphics.FromImage(bitmap))
				{
					graphics.InterpolationMode = DpiManager.InterpolationMode;
					graphics.DrawImageUnscaled(image, 0, 0);
					
					// Disposing the Graphics does not dispose the bitmap, so the image returned
					// from inside the using block stays usable.
					return bitmap;
				}
			}
		}
	}
}
