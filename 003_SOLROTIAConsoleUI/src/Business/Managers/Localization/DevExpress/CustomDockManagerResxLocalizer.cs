/*
 * Supplies translated captions for the buttons on DevExpress docking panel headers: close, float,
 * dock, auto-hide, maximize and restore. Those six ids return UIResources strings. Every other
 * DockManagerStringId, including the listed document header ids, returns the base
 * DockManagerResXLocalizer text.
 */
using DevExpress.Dialogs.Core.Localization;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraBars.Localization;
using DevExpress.XtraDialogs;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Localization;
using System.Windows.Forms;

namespace SOLROTIA.Console.UI.Business.Managers.Localization.DevExpress
{
    using Properties = Daldevel.RemoteDesktopManager.Properties;

    class CustomDockManagerResxLocalizer : DockManagerResXLocalizer
    {
        /// <summary>
        /// For example, DockingContextButtonFloat returns lblFloat, while DocumentHeaderToolTip
        /// reaches base.GetLocalizedString.
        /// </summary>
        public override string GetLocalizedString(DockManagerStringId id)
        {
            switch (id)
            {
                case DockManagerStringId.DockingContextButtonClose: return Properties.UIResources.lblClose;
                case DockManagerStringId.DockingContextButtonFloat: return Properties.UIResources.lblFloat;
                case DockManagerStringId.DockingContextButtonDock: return Properties.UIResources.lblDock;
                case DockManagerStringId.DockingContextButtonAutoHide: return Properties.UIResources.lblAutoHide;
                // Maximize and restore read the same properties as the bar localizer's window
                // buttons, so both controls show the same words.
                case DockManagerStringId.DockingContextButtonMaximize: return Properties.UIResources.lblMaximize;
                case DockManagerStringId.DockingContextButtonRestore: return Properties.UIResources.lblRestore;

                case DockManagerStringId.DocumentHeaderToolTip:
                case DockManagerStringId.DocumentHeaderMenuDockingWindowsMdi:
                case DockManagerStringId.DocumentHeaderMenuDockingWindows:
                case DockManagerStringId.DocumentHeaderMenuWindowClose: return base.GetLocalizedString(id);

                default: return base.GetLocalizedString(id);
            }
        }
    }
}
