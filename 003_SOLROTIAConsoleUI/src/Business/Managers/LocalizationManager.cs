/*
 * Routes control and tooltip translation through one shared ApplicationLocalizationSource.
 * Initialize makes that instance LocalizationSource.Default, registers two resource managers on
 * it, and swaps the active localizer of each DevExpress control family for a custom one. The
 * translation methods then forward to the same instance, while exclusion is read from the static
 * LocalizationSource.IsExcluded.
 */
using System;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Localizations;
using Daldevel.RemoteDesktopManager.Properties;
using DevExpress.Utils.Localization;
using DevExpress.XtraTreeList.Localization;
using SOLROTIA.Console.UI.Business.Managers.Localization.DevExpress;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraBars.Localization;
using System.Windows.Forms;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraGrid.Localization;
using DevExpress.Dialogs.Core.Localization;
using DevExpress.Skins;

namespace SOLROTIA.Console.UI.Business.Managers;

public static class LocalizationManager
{
	public const string ValueTag = "[Value]";
	/// <summary>
	/// Used by Initialize and by every translation method, so they all work on the resource
	/// managers that Initialize registered.
	/// </summary>
	private static readonly ApplicationLocalizationSource source = new ApplicationLocalizationSource();

	public static bool CanTranslateControl(System.Windows.Forms.Control control)
	{
		// The && short-circuits, so an excluded control is never passed to source.CanTranslate.
		return !IsExcluded(control) && source.CanTranslate(control);
	}

	public static string GetTranslationWithNull(string code)
	{
		return source.GetTranslationWithNull(code);
	}

	public static void Initialize(bool debug)
	{
		LocalizationSource.Default = source;
		source.RegisterResourceManager(UIResources.ResourceManager);
		source.RegisterResourceManager(StaticResources.ResourceManager);
		// Setting Active replaces the localizer that DevExpress controls of that family read their
		// built-in strings from.
		TreeListLocalizer.Active = new CustomTreeListLocalizer();
		DevExpress.XtraEditors.Controls.Localizer.Active = new CustomEditorLocalizer();
		BarLocalizer.Active = new CustomBarLocalizer();
		XtraResXLocalizer<DockManagerStringId>.Active = new CustomDockManagerResxLocalizer();
		DevExpress.XtraGrid.Localization.GridLocalizer.Active = new CustomGridLocalizer();
		DevExpress.Dialogs.Core.Localization.DialogsLocalizer.Active = new CustomDialogsLocalizer();

	}

	public static bool IsExcluded(System.Windows.Forms.Control control)
	{
		return LocalizationSource.IsExcluded(control);
	}

	public static void TranslateControl(ITranslationRoot root, System.Windows.Forms.Control control)
	{
		source.TranslateControl(root, control);
	}

	public static void TranslateToolTip(ITranslationRoot root, System.Windows.Forms.ToolTip toolTip)
	{
		// A null tooltip returns early instead of reaching the source.
		if (toolTip == null)
		{
			return;
		}
		source.TranslateToolTip(root, toolTip);
	}
}
