// Stand-in for DevExpress WinForms localization (XtraBars, XtraEditors, XtraGrid, XtraTreeList, Dialogs): localizer bases and the string ids the application translates.
using DevExpress.Utils.Localization;

namespace DevExpress.XtraBars.Localization
{
    public enum BarString
    {
        BarNone, Cancel, Rename, Above, Below, Add, Minimize, Remove, Filter, UnassignedItems, AllItems,
        UnassignedPages, AllPages, Close, Minimize2, Maximize, Restore, Help, CollapseRibbon, CustomizeRibbon,
        CustomizeQuickAccessToolbarText, CustomizeQuickAccessToolbar, RibbonOptionsButtonAutoHideRibbon,
        RibbonOptionsButtonAutoHideRibbonDescription, RibbonOptionsButtonShowTabs,
        RibbonOptionsButtonShowTabsDescription, RibbonOptionsButtonShowTabsAndCommands,
        RibbonOptionsButtonShowTabsAndCommandsDescription, RibbonAutoHideRibbonPageGroupCaption,
        BarNoItemsAvailable, UnassignedPagesListBoxCaption, UnassignedItemsListBoxCaption,
        AllItemsListBoxCaption, AllPagesListBoxCaption, QATAddCommand, RenameFormCaption,
        RenameFormTextLabelCaption, OkBtnText, CustomizationFormName, CommandsLabelCaption,
        CategoriesLabelCaption, NameLabelCaption, HintLabelCaption, DescriptionLabelCaption,
        ButtonImageLabelCaption, KeyboardLabelCaption, AssignShortcutBtnCaption, FormCaption,
        MDIButtonRestoreHint, MDIButtonCloseHint, MDIButtonMinHint, MDIButtonHelpHint,
        MDIButtonRestoreDownHint, QATShowBelow, QATShowAbove, QATRemoveCommand, EditFilterCommand,
        QATMinimizeRibbon, RibbonCollapsedControlGroupLabel, HelpHint, RadialMenuWord,
        BarMdiChildrenListItemText, BarMDIChildrenListItemCaptionText, Scrolling, BarIsMorePopupButtonText,
        BarShortcutString, BarArrangeIcons, BarHorizontal, BarVertical, BarLarge, BarMedium, BarSmall,
        BarTiles, BarView, RibbonOptionsButtonText
    }
    public enum DockManagerStringId
    {
        DockingContextButtonClose, DockingContextButtonFloat, DockingContextButtonDock,
        DockingContextButtonAutoHide, DockingContextButtonMaximize, DockingContextButtonRestore,
        DocumentHeaderToolTip, DocumentHeaderMenuDockingWindowsMdi, DocumentHeaderMenuDockingWindows,
        DocumentHeaderMenuWindowClose
    }

    public class BarLocalizer : XtraLocalizer<BarString> { }
    public class BarResLocalizer : XtraResXLocalizer<BarString> { }
    public class DockManagerResXLocalizer : XtraResXLocalizer<DockManagerStringId> { }
}

namespace DevExpress.XtraEditors.Controls
{
    public enum StringId
    {
        DateEditToday, DateEditClear, FormCustomizeCloseButton, LookUpEditCloseTip, LookUpEditFilterCaption,
        PleaseWait, FolderBrowseDlgRoot, FolderBrowseDlgNewButtonText, ContextButtonUndo, ContextButtonCopy,
        ContextButtonCut, ContextButtonDelete, ContextButtonPaste, ContextButtonSelectAll,
        MessageBoxYesButtonText, MessageBoxNoButtonText, MessageBoxAbortButtonText,
        MessageBoxCancelButtonText, MessageBoxIgnoreButtonText, MessageBoxOkButtonText,
        MessageBoxRetryButtonText
    }

    public class Localizer : XtraLocalizer<StringId> { }
}

namespace DevExpress.XtraGrid.Localization
{
    public enum GridStringId
    {
        Customization, SortAscending, SortDescending, Group, ShowGroupPanel, HideGroupPanel, RemoveColumn,
        ColumnChooser, BestFit, BestFitAllColumns, FilterEditorMenuShow, FilterEditorMenuHide,
        AutoFilterRowMenuShow, AutoFilterRowMenuHide, ClearSorting, ClearAllSorting, MenuGroupExpandAll,
        MenuGroupCollapseAll, ClearGrouping, Find, FindClear, GroupPanelText, CardViewNewCaption,
        FindControlFindButtonToolTip, FindControlFindNextButtonToolTip, FindControlFindPrevButtonToolTip,
        FilterEditorApplyButton, FilterEditorCancelButton, FilterEditorCaption, AutoFilterNoneMenuItemCaption,
        FindClearList, FindControlFindButtonText, FindControlFindButtonToolTipScreenReaderString,
        FindControlFindNextButtonText, FindControlFindNextButtonToolTipScreenReaderString,
        FindControlFindParam, FindControlFindPrevButtonText,
        FindControlFindPrevButtonToolTipScreenReaderString, FilterClauseAnyOf, FilterClauseIs,
        FilterClauseIsNot, FilterClauseIsNotOneOf, FilterClauseIsNull, FilterClauseLike, FilterClauseEndsWith,
        FilterClauseNotEndsWith, FilterClauseNotLike, FilterClauseNotStartsWith, FilterClauseStartsWith,
        OpAnyOf, OpBetweenOn, OpContains, OpDoesNotContain, OpEndsWith, OpIsNotNull, OpIsNotNullOrBlank,
        OpIsNull, OpIsNullOrBlank, OpIsOneOf, OpLessOrEqualOn, OpNotAnyOf, OpNotBetween, OpNotBetweenOn,
        OpNotEndsWith, OpNotIsOneOf, OpStartsWith
    }

    public class GridLocalizer : XtraLocalizer<GridStringId> { }
}

namespace DevExpress.XtraTreeList.Localization
{
    public enum TreeListStringId
    {
        MenuColumnSortAscending, MenuColumnSortDescending, MenuColumnColumnCustomization, MenuColumnBestFit,
        MenuColumnBestFitAllColumns, MenuColumnShowCustomizationForm, MenuFooterCustomize, MenuFilterHide,
        MenuFilterShow, MenuFilterAutoFilterRowHide, MenuFilterAutoFilterRowShow, FilterFindButtonHint
    }

    public class TreeListLocalizer : XtraLocalizer<TreeListStringId> { }
    public class TreeListResLocalizer : XtraResXLocalizer<TreeListStringId> { }
}

namespace DevExpress.Dialogs.Core.Localization
{
    public enum DialogsStringId
    {
        Name, Type, Size, DateModified, FileName, NewFolderName, FileSaveButtonText, FileSaveButtonToolTip,
        CancelButtonText, ExtraLargeIcons, LargeIcons, MediumIcons, SmallIcons, List, Details, Tiles,
        ContentViewModeMenuCaption, ContextCut, ContextCollapse, ContextCopy, ContextDelete, ContextOpen,
        ContextPinToQuickAccess, ContextProperties, ContextRename, ContextRestorePreviousVersions,
        ContextExpand, ContextCreateShortcut, ContextGiveAccessTo, ContextSelect, ContextOpenWith,
        ContextPrint, ContextEdit, FileNotFound, PathNotFound, IllegalCharactersInPath,
        FileName_AlreadyExistsCaption, FileName_AlreadyExistsFormat, CancelButtonToolTip,
        FrozenColumnsOptionsButtonToolTip, ListLabel, FileSaveButtonToolTipTextFormat
    }

    public class DialogsLocalizer : XtraLocalizer<DialogsStringId> { }
}

namespace DevExpress.XtraDialogs { internal static class NamespaceMarker { } }
