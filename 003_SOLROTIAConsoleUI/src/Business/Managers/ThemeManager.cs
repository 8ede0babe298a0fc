/*
 * Holds the console's process-wide colors and applies a light or dark look to DevExpress forms and
 * skins. The static constructor sets light defaults. ApplyTheme sets global border and font
 * settings, overwrites the colors with dark values when Theme resolves to Dark, and adjusts icon
 * palette colors for both themes. It then calls ApplySkin so the skin swatches pick up the colors
 * just set. Theme is resolved on first read, from the options or from the Windows dark mode
 * setting, and cached from then on. ApplyFormStyle is called per form and sets its icon, border
 * effect and back color.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using DevExpress.LookAndFeel;
using DevExpress.Skins;
using DevExpress.XtraEditors;
using SOLROTIA.Console.Common.Business;
using SOLROTIA.Console.UI.Properties;
using Daldevel.Images;
using Daldevel.Images.Managers;
using Daldevel.RemoteDesktopManager;
using Daldevel.Utils;
using DevExpress.Utils;

namespace SOLROTIA.Console.UI.Business.Managers;

public static class ThemeManager
{
	private const int CaptionImageSize = 32;
	private const int DefaultDpi = 96;
	/// <summary>
	/// Built for the first form that asks and reused for every later form, whatever that form's
	/// DPI.
	/// </summary>
	private static System.Drawing.Bitmap captionImage;
	/// <summary>
	/// Null until Theme is first read; only the Theme getter assigns it, so the resolved theme
	/// never changes afterwards.
	/// </summary>
	private static WindowsUITheme? theme;

	static ThemeManager()
	{
		ColorBlue = System.Drawing.Color.Blue;
		ColorRed = System.Drawing.Color.Red;
		ColorOrange = System.Drawing.Color.Orange;
		ColorGreen = System.Drawing.Color.Green;
		ColorBlack = System.Drawing.Color.Black;
		ColorWhite = System.Drawing.Color.White;
		ColorDarkGray = System.Drawing.Color.FromArgb(79, 79, 79);

		// Fallback to a default theme
		FormBackColor = System.Drawing.Color.FromArgb(240, 240, 240);
		FormForeColor = ColorBlack;
		PanelBackColor = System.Drawing.Color.FromArgb(240, 240, 240);
		HeaderBackColor = System.Drawing.Color.FromArgb(240, 240, 240);
		HeaderForeColor = ColorDarkGray;
		SelectionBackColor = System.Drawing.Color.FromArgb(205, 232, 255);
		LabelDisabledForeColor = System.Drawing.Color.FromArgb(109, 109, 109);
		UnderlineForeColor = System.Drawing.Color.FromArgb(0, 103, 192);
		LineForeColor = System.Drawing.Color.FromArgb(0, 103, 192);
		LineTopColor = System.Drawing.Color.FromArgb(160, 160, 160);
	}

	public static System.Drawing.Color ColorBlack { get; set; }
	public static System.Drawing.Color ColorBlue { get; set; }
	public static System.Drawing.Color ColorDarkGray { get; set; }
	public static System.Drawing.Color ColorGreen { get; set; }
	public static System.Drawing.Color ColorOrange { get; set; }
	public static System.Drawing.Color ColorRed { get; set; }
	public static System.Drawing.Color ColorWhite { get; set; }
	public static System.Drawing.Color ForeColor { get; set; }
	public static System.Drawing.Color FormBackColor { get; set; }
	public static System.Drawing.Color FormForeColor { get; set; }
	public static System.Drawing.Color HeaderBackColor { get; set; }
	public static System.Drawing.Color HeaderForeColor { get; private set; }
	public static System.Drawing.Color LabelDisabledForeColor { get; set; }
	public static System.Drawing.Color LineForeColor { get; set; }
	public static System.Drawing.Color LineTopColor { get; set; }
	public static System.Drawing.Color PanelBackColor { get; set; }
	public static System.Drawing.Color SelectionBackColor { get; set; }

	public static WindowsUITheme Theme
	{
		get
		{
			if (!theme.HasValue)
			{
				

				// A non-default option value is used as is; only the default enum value falls
				// through to the Windows dark mode check.
				if (OptionManager.Options.Theme != default(WindowsUITheme))
				{
					theme = OptionManager.Options.Theme;
				}
				else
				{
					if (SystemUtils.IsWindowsDarkTheme)
					{
						theme = WindowsUITheme.Dark;
					}
					else
					{
						theme = WindowsUITheme.Light;
					}
				}
			}

			return theme.GetValueOrDefault(WindowsUITheme.Light);
		}
	}

	public static System.Drawing.Color UnderlineForeColor { get; set; }

	public static void ApplyFormStyle(XtraForm form)
	{
		// Nothing is applied when there is no form, or in the forms designer, where LicenseManager
		// reports design time.
		if (form == null || System.ComponentModel.LicenseManager.UsageMode == LicenseUsageMode.Designtime)
		{
			return;
		}
		ApplyFormIcon(form);

		// Border effects need both a session outside terminal services and the option enabled;
		// otherwise the default effect is set. In the light theme with effects allowed, the border
		// effect is left as it was.
		if (SystemUtils.IsRunningInTerminalServices || !OptionManager.Options.EnableFormBorderEffectsInTerminalServices)
		{
			form.FormBorderEffect = FormBorderEffect.Default;
		}
		else if (Theme == WindowsUITheme.Dark)
		{
			form.FormBorderEffect = FormBorderEffect.Glow;
			form.ActiveGlowColor = System.Drawing.Color.White;
		}

		form.BackColor = FormBackColor;
	}

	public static void ApplySkin(UserLookAndFeel lookAndFeel)
	{
		if (lookAndFeel == null)
		{
			return;
		}

		// SetSkinStyle runs before the SetSkinColor calls because SetSkinColor writes into the
		// skin of lookAndFeel.ActiveLookAndFeel, which is the style just selected.
		if (Theme == WindowsUITheme.Dark)
		{
			lookAndFeel.SetSkinStyle(SkinSvgPalette.WXICompact.Darkness);
			SetSkinColor(lookAndFeel, "Background 100", FormBackColor);
		}
		else
		{
			lookAndFeel.SetSkinStyle(SkinSvgPalette.WXICompact.Default);
			SetSkinColor(lookAndFeel, "Primary Foreground 100", System.Drawing.Color.WhiteSmoke);
			SetSkinColor(lookAndFeel, "Secondary Background -100", SelectionBackColor);
			SetSkinColor(lookAndFeel, "Secondary Background -200", SelectionBackColor);
			SetSkinColor(lookAndFeel, "Secondary Foreground 100", FormForeColor);
			SetSkinColor(lookAndFeel, "Secondary Foreground 25", LabelDisabledForeColor);
		}

		SetSkinColor(lookAndFeel, "Background 0", FormBackColor);
		SetSkinColor(lookAndFeel, "Primary Background 0", UnderlineForeColor);
		SetSkinColor(lookAndFeel, "Secondary Background 0", PanelBackColor);

		var skin = TabSkins.GetSkin(lookAndFeel.ActiveLookAndFeel);
		skin.Properties["RowIndentNear"] = -1;
		skin.Properties["SelectedHeaderUpGrow"] = 0;

		var element = SkinManager.GetSkinElement(SkinProductId.Tab, lookAndFeel.ActiveLookAndFeel, "TabHeader");
		element.Properties["AllowCompact"] = false;
	}

	/// <summary>
	/// Border and font are global DevExpress settings and are set first. The color properties are
	/// overwritten only for Dark, so a light theme keeps the static constructor's values.
	/// </summary>
	public static void ApplyTheme()
	{
		ApplyBorderStyle();
		ApplyFont();
		if (Theme == WindowsUITheme.Dark)
		{
			ColorBlue = System.Drawing.Color.FromArgb(56, 126, 196);
			ColorOrange = System.Drawing.Color.FromArgb(230, 175, 86);
			FormBackColor = System.Drawing.Color.FromArgb(38, 38, 38);
			FormBackColor = System.Drawing.Color.FromArgb(35, 35, 35);
			FormForeColor = System.Drawing.Color.WhiteSmoke;
			PanelBackColor = System.Drawing.Color.FromArgb(35, 35, 35);
			HeaderBackColor = System.Drawing.Color.FromArgb(60, 60, 60);
			HeaderForeColor = System.Drawing.Color.WhiteSmoke;
			SelectionBackColor = System.Drawing.Color.FromArgb(16, 110, 190);
			LabelDisabledForeColor = System.Drawing.Color.FromArgb(109, 109, 109);
			UnderlineForeColor = System.Drawing.Color.FromArgb(0, 103, 192);
			LineForeColor = ColorBlue;
			LineTopColor = System.Drawing.Color.ForestGreen;
			ImagePaletteManager.GetDefinition(ImagePaletteType.NewConnectionIconColor).Color = ImagePaletteManager.DefaultColor;
			ImagePaletteManager.GetDefinition(ImagePaletteType.SafeAreaSection).Color = ImagePaletteManager.DefaultColor;
			ImagePaletteManager.GetDefinition(ImagePaletteType.FolderPadlockIconColor).Color = Daldevel.Images.Color.FromArgb(192, 192, 192);
		}
		else
		{
			ImagePaletteManager.GetDefinition(ImagePaletteType.NewConnectionIconColor).Color = Daldevel.Images.Color.FromArgb(79, 79, 79);
			ImagePaletteManager.GetDefinition(ImagePaletteType.SafeAreaSection).Color = Daldevel.Images.Color.FromArgb(79, 79, 79);
			ImagePaletteManager.GetDefinition(ImagePaletteType.FolderPadlockIconColor).Color = Daldevel.Images.Color.FromArgb(97, 97, 97);
		}

		// Runs last because ApplySkin copies FormBackColor, PanelBackColor, UnderlineForeColor and
		// others into the skin palette, so it must see the values assigned above.
		ApplySkin(UserLookAndFeel.Default);
	}

	public static bool IsDarkTheme()
	{
		WindowsUITheme w = Theme;
		bool result;
		// Subtracting 4 and casting to uint folds both bounds into one test. Only underlying
		// values 4 and 5 pass; 3 becomes uint.MaxValue and 6 becomes 2, and both fail.
		if ((uint)(w - 4) <= 1u)
		{
			result = true;
		}
		else
		{
			result = false;
		}

		return result;
	}

	private static void ApplyBorderStyle()
	{
		// Uses the same condition as ApplyFormStyle. Inside a terminal session, or with the option
		// off, DevExpress is told to favor remote performance with thin borders; otherwise rounded
		// corners are allowed.
		if (SystemUtils.IsRunningInTerminalServices || !OptionManager.Options.EnableFormBorderEffectsInTerminalServices)
		{
			WindowsFormsSettings.OptimizeRemoteConnectionPerformance = DevExpress.Utils.DefaultBoolean.True;
			WindowsFormsSettings.FormThickBorder = false;
		}
		else
		{
			WindowsFormsSettings.AllowRoundedWindowCorners = DevExpress.Utils.DefaultBoolean.True;
		}
	}

	private static void ApplyFont()
	{
		System.Drawing.Font font;
		// If creating Segoe UI at 9 points throws, Tahoma at 8.25 points is used instead.
		try
		{
			font = new System.Drawing.Font("Segoe UI", 9f);
		}
		catch
		{
			font = new System.Drawing.Font("Tahoma", 8.25f);
		}

		WindowsFormsSettings.DefaultFont = font;
	}

	private static void ApplyFormIcon(XtraForm form)
	{
		form.IconOptions.Icon = Resources.ApplicationSOLROTIAConsole;
		form.IconOptions.Image = GetCaptionImage(form.DeviceDpi);
	}

	private static System.Drawing.Bitmap GetCaptionImage(int deviceDpi)
	{
		if (captionImage == null)
		{
			// Integer math multiplies before dividing: 144 DPI gives 32 * 144 / 96 = 48 pixels,
			// and 120 DPI gives 40.
			var size = CaptionImageSize * deviceDpi / DefaultDpi;
			using var icon = new System.Drawing.Icon(Resources.ApplicationSOLROTIAConsole, size, size);
			captionImage = icon.ToBitmap();
		}

		return captionImage;
	}

	private static void SetSkinColor(UserLookAndFeel lookAndFeel, string name, System.Drawing.Color color)
	{
		var skin = CommonSkins.GetSkin(lookAndFeel.ActiveLookAndFeel);
		// Writes the named swatch of the default SVG palette of the common skin for the active
		// look and feel.
		skin.SvgPalettes[Skin.DefaultSkinPaletteName][name].Value = color;
	}
}
