/*
 * Supplies the application's own translated text for DevExpress toolbar, ribbon and menu captions.
 * DevExpress asks the localizer for each string by a BarString id. The override answers a chosen
 * set of ids from the UIResources strings and hands every other id to the base localizer, which
 * gives the library's built-in text. Nothing is cached, so each request reads the resource
 * property again and follows whatever culture the resource lookup uses at that moment.
 */
using DevExpress.Dialogs.Core.Localization;
using DevExpress.XtraBars.Localization;
using DevExpress.XtraDialogs;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Localization;
using System.Windows.Forms;

namespace SOLROTIA.Console.UI.Business.Managers.Localization.DevExpress
{
    using Properties = Daldevel.RemoteDesktopManager.Properties;

    /// <summary>
    /// Derives from the resource-based bar localizer, so any id not handled below still resolves to
    /// the library's text.
    /// </summary>
    class CustomBarLocalizer : BarResLocalizer
    {
        /// <summary>
        /// Maps one BarString id to its caption. For example, BarString.Cancel returns
        /// UIResources.lblCancel, while BarString.BarView is outside the first group and ends up at
        /// base.GetLocalizedString.
        /// </summary>
        public override string GetLocalizedString(BarString id)
        {
            switch (id)
            {
                // Each id in this group returns one resource property, and several ids share a
                // property, so changing a shared string changes every caption that reads it.
                case BarString.BarNone: return Properties.UIResources.lblNone;
                case BarString.Cancel: return Properties.UIResources.lblCancel;
                case BarString.Rename: return Properties.UIResources.lblRename;
                case BarString.Above: return Properties.UIResources.lblAbove;
                case BarString.Below: return Properties.UIResources.lblBelow;
                case BarString.Add: return Properties.UIResources.lblAdd;
                case BarString.Minimize: return Properties.UIResources.lblMinimize;
                case BarString.Remove: return Properties.UIResources.lblRemove;
                case BarString.Filter: return Properties.UIResources.lblFilter;
                case BarString.UnassignedItems: return Properties.UIResources.lblUnassignedItems;
                case BarString.AllItems: return Properties.UIResources.lblAllItems;
                case BarString.UnassignedPages: return Properties.UIResources.lblUnassignedPages;
                case BarString.AllPages: return Properties.UIResources.lblAllPages;
                case BarString.Close: return Properties.UIResources.lblClose;
                // Minimize2 reuses lblMinimize, the same property as Minimize above, so both ids
                // show identical captions.
                case BarString.Minimize2: return Properties.UIResources.lblMinimize;
                case BarString.Maximize: return Properties.UIResources.lblMaximize;
                case BarString.Restore: return Properties.UIResources.lblRestore;
                case BarString.Help: return Properties.UIResources.lblHelp;
                case BarString.CollapseRibbon: return Properties.UIResources.lblCollapseRibbon;
                case BarString.CustomizeRibbon: return Properties.UIResources.lblCustomizeRibbon;
                // The text variant of the Quick Access Toolbar customize entry reads
                // lblCustomizeToolbarText, a different property from the one
                // CustomizeQuickAccessToolbar reads on the next line.
                case BarString.CustomizeQuickAccessToolbarText: return Properties.UIResources.lblCustomizeToolbarText;
                case BarString.CustomizeQuickAccessToolbar: return Properties.UIResources.lblCustomizeQuickAccessToolbar;
                // The auto-hide option and the auto-hide page group caption further down both read
                // lblAutoHideRibbon; only the option's description has its own property.
                case BarString.RibbonOptionsButtonAutoHideRibbon: return Properties.UIResources.lblAutoHideRibbon;
                case BarString.RibbonOptionsButtonAutoHideRibbonDescription: return Properties.UIResources.lblAutoHideRibbonDescription;
                case BarString.RibbonOptionsButtonShowTabs: return Properties.UIResources.lblShowTabs;
                case BarString.RibbonOptionsButtonShowTabsDescription: return Properties.UIResources.lblShowTabsDescription;
                case BarString.RibbonOptionsButtonShowTabsAndCommands: return Properties.UIResources.lblShowTabsAndCommands;
                case BarString.RibbonOptionsButtonShowTabsAndCommandsDescription: return Properties.UIResources.lblShowTabsAndCommandsDescription;
                case BarString.RibbonAutoHideRibbonPageGroupCaption: return Properties.UIResources.lblAutoHideRibbon;

                // These ids are listed by name but return exactly what the default branch returns,
                // the base localizer's text. Moving an id from here into the group above, with its
                // own return, is how to give it a translated caption.
                case BarString.BarNoItemsAvailable:
                case BarString.UnassignedPagesListBoxCaption:
                case BarString.UnassignedItemsListBoxCaption:
                case BarString.AllItemsListBoxCaption:
                case BarString.AllPagesListBoxCaption:
                case BarString.QATAddCommand:
                case BarString.RenameFormCaption:
                case BarString.RenameFormTextLabelCaption:
                case BarString.OkBtnText:
                case BarString.CustomizationFormName:
                case BarString.CommandsLabelCaption:
                case BarString.CategoriesLabelCaption:
                case BarString.NameLabelCaption:
                case BarString.HintLabelCaption:
                case BarString.DescriptionLabelCaption:
                case BarString.ButtonImageLabelCaption:
                case BarString.KeyboardLabelCaption:
                case BarString.AssignShortcutBtnCaption:
                case BarString.FormCaption:
                case BarString.MDIButtonRestoreHint:
                case BarString.MDIButtonCloseHint:
                case BarString.MDIButtonMinHint:
                case BarString.MDIButtonHelpHint:
                case BarString.MDIButtonRestoreDownHint:         
                case BarString.QATShowBelow:
                case BarString.QATShowAbove:
                case BarString.QATRemoveCommand:
                case BarString.EditFilterCommand:
                case BarString.QATMinimizeRibbon:                                          
                case BarString.RibbonCollapsedControlGroupLabel:
                case BarString.HelpHint:
                case BarString.RadialMenuWord:
                case BarString.BarMdiChildrenListItemText:
                case BarString.BarMDIChildrenListItemCaptionText:
                case BarString.Scrolling:                   
                case BarString.BarIsMorePopupButtonText:
                case BarString.BarShortcutString:
                case BarString.BarArrangeIcons:
                case BarString.BarHorizontal:
                case BarString.BarVertical:
                case BarString.BarLarge:
                case BarString.BarMedium:
                case BarString.BarSmall:
                case BarString.BarTiles:
                case BarString.BarView:
                case BarString.RibbonOptionsButtonText: return base.GetLocalizedString(id);

                // Any id not named in the switch also resolves through the base localizer, so
                // every id gets whatever text the base localizer has for it.
                default: return base.GetLocalizedString(id);
            }
        }
    }
}
