/*
 * Supplies the application's own resource strings for a fixed set of DevExpress TreeList texts:
 * column menu items, footer and filter menu items, and the find-panel hint. GetLocalizedString
 * maps each handled TreeListStringId to a UIResources entry, and any other id falls back to the
 * base TreeListResLocalizer, so only these texts change.
 */
using System;
using DevExpress.XtraTreeList.Localization;
using Daldevel.RemoteDesktopManager.Properties;

namespace SOLROTIA.Console.UI.Business.Managers.Localization.DevExpress
{
    internal class CustomTreeListLocalizer : TreeListResLocalizer
    {
        public override string GetLocalizedString(TreeListStringId id)
        {
            // Each case returns directly; the switch has no default, so any id not matched here
            // reaches the base call below.
            switch (id)
            {
                case TreeListStringId.MenuColumnSortAscending:
                    return UIResources.lblSortAscending;

                case TreeListStringId.MenuColumnSortDescending:
                    return UIResources.lblSortDescending;

                case TreeListStringId.MenuColumnColumnCustomization:
                    return UIResources.lblColumnChooser;

                case TreeListStringId.MenuColumnBestFit:
                    return UIResources.lblBestFit;

                case TreeListStringId.MenuColumnBestFitAllColumns:
                    return UIResources.lblBestFitAllColumns;

                case TreeListStringId.MenuColumnShowCustomizationForm:
                    return UIResources.lblCustomization;

                case TreeListStringId.MenuFooterCustomize:
                    return UIResources.lblClose;

                case TreeListStringId.MenuFilterHide:
                    return UIResources.lblFindFilterHide;

                case TreeListStringId.MenuFilterShow:
                    return UIResources.lblFindFilterShow;

                case TreeListStringId.MenuFilterAutoFilterRowHide:
                    return UIResources.lblAutoFilterRowHide;

                case TreeListStringId.MenuFilterAutoFilterRowShow:
                    return UIResources.lblAutoFilterRowShow;

                case TreeListStringId.FilterFindButtonHint:
                    return UIResources.lblEnterTextToSearch;
            }

            return base.GetLocalizedString(id);
        }
    }
}
