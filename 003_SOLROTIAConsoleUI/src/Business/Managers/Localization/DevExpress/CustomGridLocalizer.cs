/*
 * Supplies translated text for DevExpress grid controls: column header menu commands, group panel
 * and find panel captions, and the filter editor's buttons and caption. The override compares each
 * GridStringId against one switch. Matched ids return a UIResources string, and all other ids
 * return the base GridLocalizer text; this includes the long run of filter clauses and operators
 * that is listed. Each call reads the resource property again, so the text tracks the resource
 * lookup's current culture.
 */
using DevExpress.Dialogs.Core.Localization;
using DevExpress.Utils.Filtering.Internal;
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
    /// Inherits the library's grid localizer, so ids not matched below keep the built-in wording.
    /// </summary>
    class CustomGridLocalizer : GridLocalizer
    {       
        /// <summary>
        /// Maps one grid string id to its caption. For example, GridStringId.SortAscending returns
        /// lblSortAscending, and GridStringId.OpContains returns the base text.
        /// </summary>
        public override string GetLocalizedString(GridStringId id)
        {
            switch (id)
            {
                case GridStringId.Customization: return Properties.UIResources.lblCustomization;

                case GridStringId.SortAscending: return Properties.UIResources.lblSortAscending;
                case GridStringId.SortDescending: return Properties.UIResources.lblSortDescending;
                // The Group command reads lblColumnGroup rather than a property named after the
                // id. Resource names here do not always match the id names, so look up the
                // property before editing a string.
                case GridStringId.Group: return Properties.UIResources.lblColumnGroup;
                case GridStringId.ShowGroupPanel: return Properties.UIResources.lblGroupPanelShow;
                case GridStringId.HideGroupPanel: return Properties.UIResources.lblGroupPanelHide;
                case GridStringId.RemoveColumn: return Properties.UIResources.lblRemoveColumn;
                case GridStringId.ColumnChooser: return Properties.UIResources.lblColumnChooser;
                case GridStringId.BestFit: return Properties.UIResources.lblBestFit;
                case GridStringId.BestFitAllColumns: return Properties.UIResources.lblBestFitAllColumns;
                // The filter editor menu's show and hide commands read the find-filter properties,
                // lblFindFilterShow and lblFindFilterHide.
                case GridStringId.FilterEditorMenuShow: return Properties.UIResources.lblFindFilterShow;
                case GridStringId.FilterEditorMenuHide: return Properties.UIResources.lblFindFilterHide;
                case GridStringId.AutoFilterRowMenuShow: return Properties.UIResources.lblAutoFilterRowShow;
                case GridStringId.AutoFilterRowMenuHide: return Properties.UIResources.lblAutoFilterRowHide;
                case GridStringId.ClearSorting: return Properties.UIResources.lblClearSorting;
                case GridStringId.ClearAllSorting: return Properties.UIResources.lblClearAllSorting;
                case GridStringId.MenuGroupExpandAll: return Properties.UIResources.lblExpandAll;
                case GridStringId.MenuGroupCollapseAll: return Properties.UIResources.lblCollapseAll;
                case GridStringId.ClearGrouping: return Properties.UIResources.lblClearGrouping;
                case GridStringId.Find: return Properties.UIResources.lblFind;
                // Clearing the find box reads lblClear, the same property the editor localizer
                // uses for the date editor's clear button.
                case GridStringId.FindClear: return Properties.UIResources.lblClear;                
                // The group panel prompt and the card view's new caption each read a property
                // named after its whole sentence.
                case GridStringId.GroupPanelText: return Properties.UIResources.lblDragAColumnHeaderHereToGroupByThatColumn;
                case GridStringId.CardViewNewCaption: return Properties.UIResources.lblDragAndDropColumnsHereToCustomizeLayout;                
                // The find button tooltip reads lblEnterTextToSearch, while the next and previous
                // tooltips read lblNext and lblPrevious.
                case GridStringId.FindControlFindButtonToolTip: return Properties.UIResources.lblEnterTextToSearch;
                case GridStringId.FindControlFindNextButtonToolTip: return Properties.UIResources.lblNext;
                case GridStringId.FindControlFindPrevButtonToolTip: return Properties.UIResources.lblPrevious;
                case GridStringId.FilterEditorApplyButton: return Properties.UIResources.lblFilterApply;
                case GridStringId.FilterEditorCancelButton: return Properties.UIResources.lblFilterCancel;
                case GridStringId.FilterEditorCaption: return Properties.UIResources.lblFilterEditorCaption;
                // From here to the end of the list, the find panel texts, screen reader strings,
                // filter clauses and operators are named but return the base text, the same as the
                // default branch. To translate one, move it above with its own return.
                case GridStringId.AutoFilterNoneMenuItemCaption:
                case GridStringId.FindClearList:
                case GridStringId.FindControlFindButtonText:
                case GridStringId.FindControlFindButtonToolTipScreenReaderString:
                case GridStringId.FindControlFindNextButtonText:
                case GridStringId.FindControlFindNextButtonToolTipScreenReaderString:
                case GridStringId.FindControlFindParam:
                case GridStringId.FindControlFindPrevButtonText:
                case GridStringId.FindControlFindPrevButtonToolTipScreenReaderString:
                case GridStringId.FilterClauseAnyOf:
                case GridStringId.FilterClauseIs:
                case GridStringId.FilterClauseIsNot:
                case GridStringId.FilterClauseIsNotOneOf:
                case GridStringId.FilterClauseIsNull:
                case GridStringId.FilterClauseLike:
                case GridStringId.FilterClauseEndsWith:
                case GridStringId.FilterClauseNotEndsWith:
                case GridStringId.FilterClauseNotLike:
                case GridStringId.FilterClauseNotStartsWith:
                case GridStringId.FilterClauseStartsWith:
                case GridStringId.OpAnyOf:
                case GridStringId.OpBetweenOn:
                case GridStringId.OpContains:
                case GridStringId.OpDoesNotContain:
                case GridStringId.OpEndsWith:
                case GridStringId.OpIsNotNull:
                case GridStringId.OpIsNotNullOrBlank:
                case GridStringId.OpIsNull:
                case GridStringId.OpIsNullOrBlank:
                case GridStringId.OpIsOneOf:
                case GridStringId.OpLessOrEqualOn:
                case GridStringId.OpNotAnyOf:
                case GridStringId.OpNotBetween:
                case GridStringId.OpNotBetweenOn:
                case GridStringId.OpNotEndsWith:
                case GridStringId.OpNotIsOneOf:
                case GridStringId.OpStartsWith: return base.GetLocalizedString(id);
                // Any other grid id also falls back to the base localizer.
                default: return base.GetLocalizedString(id);
            }
        }
    }
}
