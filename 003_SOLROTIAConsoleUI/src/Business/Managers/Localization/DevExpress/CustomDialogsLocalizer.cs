/*
 * Supplies translated text for the DevExpress file and folder dialogs: column headers, view-mode
 * menu entries, context-menu commands and button captions. Each DialogsStringId the dialogs
 * request is matched in one switch. Matched ids return a UIResources string, and all others,
 * whether listed or not, return the base DialogsLocalizer text. Each call reads the resource
 * property afresh, with no caching.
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
    /// Inherits the library's dialog localizer, so unmatched ids still get the built-in text.
    /// </summary>
    class CustomDialogsLocalizer : DialogsLocalizer
    {
        /// <summary>
        /// Returns the caption for one dialog string id. For example, DialogsStringId.Details
        /// returns lblDetails, and DialogsStringId.FileNotFound returns the base text.
        /// </summary>
        public override string GetLocalizedString(DialogsStringId id)
        {
            switch (id)
            {
                case DialogsStringId.Name: return Properties.UIResources.lblName;
                case DialogsStringId.Type: return Properties.UIResources.lblType;
                case DialogsStringId.Size: return Properties.UIResources.lblSize;
                case DialogsStringId.DateModified: return Properties.UIResources.lblDateModified;
                case DialogsStringId.FileName: return Properties.UIResources.lblFileName;
                // The new-folder name shares lblNewFolder with the folder browser's new-folder
                // button in the editor localizer, so one resource edit changes both.
                case DialogsStringId.NewFolderName: return Properties.UIResources.lblNewFolder;
                // The save button text and its tooltip both use the "Save" caption.
                case DialogsStringId.FileSaveButtonText:
                case DialogsStringId.FileSaveButtonToolTip: return Properties.UIResources.lblSave;
                case DialogsStringId.CancelButtonText: return Properties.UIResources.lblCancel;

                // The icon-size ids read properties named for items rather than icons; for
                // example, LargeIcons returns lblLargeItems.
                case DialogsStringId.ExtraLargeIcons: return Properties.UIResources.lblExtraLargeItems;
                case DialogsStringId.LargeIcons: return Properties.UIResources.lblLargeItems;
                case DialogsStringId.MediumIcons: return Properties.UIResources.lblMediumItems;
                case DialogsStringId.SmallIcons: return Properties.UIResources.lblSmallItems;
                case DialogsStringId.List: return Properties.UIResources.lblList;
                case DialogsStringId.Details: return Properties.UIResources.lblDetails;
                case DialogsStringId.Tiles: return Properties.UIResources.lblTiles;
                case DialogsStringId.ContentViewModeMenuCaption: return Properties.UIResources.lblContentViewMode;

                // Context-menu ids map one to one onto lblContext properties. ContextCopy,
                // ContextCut and ContextDelete read the same properties the editor localizer uses
                // for its context buttons.
                case DialogsStringId.ContextCut: return Properties.UIResources.lblContextCut;
                case DialogsStringId.ContextCollapse: return Properties.UIResources.lblContextCollapse;
                case DialogsStringId.ContextCopy: return Properties.UIResources.lblContextCopy;
                case DialogsStringId.ContextDelete: return Properties.UIResources.lblContextDelete;
                case DialogsStringId.ContextOpen: return Properties.UIResources.lblContextOpen;
                case DialogsStringId.ContextPinToQuickAccess: return Properties.UIResources.lblContextPinToQuickAccess;
                case DialogsStringId.ContextProperties: return Properties.UIResources.lblContextProperties;
                case DialogsStringId.ContextRename: return Properties.UIResources.lblContextRename;
                case DialogsStringId.ContextRestorePreviousVersions: return Properties.UIResources.lblContextRestorePreviousVersions;
                case DialogsStringId.ContextExpand: return Properties.UIResources.lblContextExpand;
                case DialogsStringId.ContextCreateShortcut: return Properties.UIResources.lblContextCreateShortcut;
                case DialogsStringId.ContextGiveAccessTo: return Properties.UIResources.lblContextGiveAccessTo;
                case DialogsStringId.ContextSelect: return Properties.UIResources.lblContextSelect;
                case DialogsStringId.ContextOpenWith: return Properties.UIResources.lblContextOpenWith;
                case DialogsStringId.ContextPrint: return Properties.UIResources.lblContextPrint;
                case DialogsStringId.ContextEdit: return Properties.UIResources.lblContextEdit;
                // The error messages, the already-exists caption and format, the cancel tooltip
                // and a few labels are named here but return the base text, the same as the
                // default branch, so they show the library's built-in wording.
                case DialogsStringId.FileNotFound:
                case DialogsStringId.PathNotFound:
                case DialogsStringId.IllegalCharactersInPath:
                case DialogsStringId.FileName_AlreadyExistsCaption:
                case DialogsStringId.FileName_AlreadyExistsFormat:
                case DialogsStringId.CancelButtonToolTip:
                case DialogsStringId.FrozenColumnsOptionsButtonToolTip:
                case DialogsStringId.ListLabel: return base.GetLocalizedString(id);
                // The formatted tooltip text of the save button also uses the "Save" caption.
                case DialogsStringId.FileSaveButtonToolTipTextFormat:  return Properties.UIResources.lblSave;
                // Every other id also comes from the base localizer.
                default: return base.GetLocalizedString(id);
            }
        }
    }
}
