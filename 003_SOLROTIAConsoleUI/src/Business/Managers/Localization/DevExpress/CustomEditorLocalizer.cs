/*
 * Supplies translated text for DevExpress editor controls. It covers the date editor's buttons,
 * the lookup editor's close tip and filter caption, the wait and folder browse captions, the
 * context buttons and the message box buttons. Matched StringId values return UIResources strings,
 * and the default branch sends every other id to the base Localizer.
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

    class CustomEditorLocalizer : Localizer
    {
        /// <summary>
        /// Returns text for one editor string id. For example, StringId.MessageBoxRetryButtonText
        /// returns lblRetry, and any id without a case gets the base text.
        /// </summary>
        public override string GetLocalizedString(StringId id)
        {
            switch (id)
            {
                case StringId.DateEditToday: return Properties.UIResources.lblToday;
                case StringId.DateEditClear: return Properties.UIResources.lblClear;
                // The customization form's close button and the lookup editor's close tip share
                // lblClose.
                case StringId.FormCustomizeCloseButton:
                case StringId.LookUpEditCloseTip: return Properties.UIResources.lblClose;
                // The lookup filter caption uses lblEnterTextToSearch, the same text the grid
                // localizer gives its find button tooltip.
                case StringId.LookUpEditFilterCaption: return Properties.UIResources.lblEnterTextToSearch;
                case StringId.PleaseWait: return Properties.UIResources.lblPleaseWait;
                // The folder browse root shows the loading caption
                // followed by three dots, for example "Loading..." in English.
                case StringId.FolderBrowseDlgRoot: return Properties.UIResources.lblLoading + "...";
                case StringId.FolderBrowseDlgNewButtonText: return Properties.UIResources.lblNewFolder;

                case StringId.ContextButtonUndo: return Properties.UIResources.lblContextUndo;
                case StringId.ContextButtonCopy: return Properties.UIResources.lblContextCopy;
                case StringId.ContextButtonCut: return Properties.UIResources.lblContextCut;
                case StringId.ContextButtonDelete: return Properties.UIResources.lblContextDelete;
                case StringId.ContextButtonPaste: return Properties.UIResources.lblContextPaste;
                case StringId.ContextButtonSelectAll: return Properties.UIResources.lblContextSelectAll;
                
                // Message box buttons map one to one onto resource properties, with one case per
                // button.
                case StringId.MessageBoxYesButtonText: return Properties.UIResources.lblYes;
                case StringId.MessageBoxNoButtonText: return Properties.UIResources.lblNo;
                case StringId.MessageBoxAbortButtonText: return Properties.UIResources.lblAbort;
                case StringId.MessageBoxCancelButtonText: return Properties.UIResources.lblCancel;
                case StringId.MessageBoxIgnoreButtonText: return Properties.UIResources.lblIgnore;
                case StringId.MessageBoxOkButtonText: return Properties.UIResources.lblOk;
                case StringId.MessageBoxRetryButtonText: return Properties.UIResources.lblRetry;

                default: return base.GetLocalizedString(id);
            }
        }
    }
}
