/*
 * Translates WinForms and DevExpress controls by looking up a string keyed by the Name of each
 * control or sub-item and writing it into a caption, text, hint or column header. TranslateControl
 * first asks CanTranslateControl, then dispatches by runtime type to a per-kind method, and
 * unlisted controls go to the base lookup-and-apply path. Ribbon, grid, layout and tab controls
 * are walked down to their items, groups, pages or columns. Items whose Tag passes IsValueTag are
 * skipped. When a lookup comes back empty, the existing text is generally kept and reported
 * through AddTranslationError.
 */
using System;
using Daldevel.RemoteDesktopManager.Localizations;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraLayout;
using DevExpress.XtraTab;
using DevExpress.XtraDataLayout;
using Daldevel.Utils;
using System.Windows.Forms;
using Control = System.Windows.Forms.Control;

namespace SOLROTIA.Console.UI.Business.Managers
{
	internal class ApplicationLocalizationSource : LocalizationSource
    {
	    /// <summary>
	    /// Appended to a bar button's Name to form its tooltip key, so a button named btnSave is
	    /// looked up as btnSave_ToolTip.
	    /// </summary>
	    private const string ToolTipSuffix = "_ToolTip";
	    
	    public bool CanTranslate(Control control)
	    {
		    return CanTranslateControl(control);
	    }

	    public override void TranslateControl(ITranslationRoot root, Control control)
	    {
		    if (!CanTranslateControl(control))
			    return;

		    // Cases are tested top to bottom and the first match wins, so a control that fits two
		    // cases gets the earlier handler. For instance, a CheckEdit that also implements
		    // ITranslateControl goes to TranslateCheckEdit, and its own Translate is not called.
		    switch (control)
		    {
			    case ToggleSwitch toggleSwitch:
				    TranslateToggleSwitch(root, toggleSwitch);
				    break;
			    case XtraTabControl tabControl:
				    TranslateTabControl(root, tabControl);
				    break;
			    case ToolStrip toolStrip:
				    TranslateToolStrip(root, toolStrip);
				    break;
			    case TabControl tc:
				    base.TranslateTabControl(root, tc);
				    break;
			    case CheckEdit checkEdit:
				    TranslateCheckEdit(root, checkEdit);
				    break;
			    case ITranslateControl translatable:
				    translatable.Translate(root);
				    break;
			    case DataLayoutControl dataLayoutControl:
				    TranslateDataLayoutControl(root, dataLayoutControl);
				    break;
			    case GridControl gridControl:
				    TranslateGridControl(root, gridControl);
				    break;
			    case RibbonControl ribbonControl:
				    TranslateRibbonControl(root, ribbonControl);
				    break;
			    default:
				    var controlTranslation = GetControlTranslation(control);
				    ApplyControlTranslation(root, controlTranslation, control);
				    break;
		    }
	    }

	    protected override bool CanTranslateControl(Control control)
        {
	        if (LocalizationManager.IsExcluded(control))
		        return false;

	        switch (control)
	        {
		        case SplitContainerControl:
		        case SplitGroupPanel:
			        return false;
		        case SimpleButton:
			        // Buttons are translated only when they have text and that text differs from
			        // BrowseText.
			        return control.Text != BrowseText && !string.IsNullOrEmpty(control.Text);
		        // A GroupControl with its caption hidden fails the guard and falls through to the
		        // default case, which leaves the decision to the base class.
		        case GroupControl groupControl when groupControl.ShowCaption:
		        case LabelControl:
		        case XtraTabControl:
		        case CheckEdit:
		        case ToggleSwitch:
		        case ToolStrip:
		        case DataLayoutControl:
		        case GridControl:
		        case RibbonControl:
			        return true;
		        default:
			        return base.CanTranslateControl(control);
	        }
        }

        private void TranslateBarButton(ITranslationRoot root, BarBaseButtonItem button)
        {
	        // The button's Name is the caption key. When the lookup is null or empty, the error is
	        // recorded and the existing caption is kept.
	        var barItemTranslation = GetTranslationWithNull(button.Name);

	        if (string.IsNullOrEmpty(barItemTranslation))
	        {
		        AddTranslationError(root, button.Name, button.Caption);
	        }
	        else if (button.Caption != barItemTranslation)
	        {
		        button.Caption = barItemTranslation;
	        }

	        // The tooltip lookup runs only when the current hint differs from the caption
	        // translation, so a hint already equal to it is left as is.
	        if (button.Hint != barItemTranslation)
	        {
		        var toolTipName = button.Name + ToolTipSuffix;
		        var toolTipTranslation = GetTranslationWithNull(toolTipName);

		        // Only a null tooltip lookup triggers the fallback. An empty string goes to the
		        // else branch and clears the hint.
		        if (toolTipTranslation == null)
		        {
			        // Replaces the first three characters of the Name with lbl, so btnSave falls
			        // back to the key lblSave. A Name shorter than three characters makes
			        // Substring throw.
			        var labelName = "lbl" + button.Name.Substring(3);
			        toolTipTranslation = GetTranslationWithNull(labelName);

			        if (!string.IsNullOrEmpty(toolTipTranslation))
			        {
				        button.Hint = toolTipTranslation;
			        }
			        else if (!string.IsNullOrWhiteSpace(button.Hint))
			        {
				        // With no translation under either key, a non-blank existing hint is
				        // reported under the tooltip key and left unchanged.
				        AddTranslationError(root, toolTipName, button.Hint);
			        }
		        }
		        else
		        {
			        button.Hint = toolTipTranslation;
		        }
	        }
        }

        private void TranslateBarItem(ITranslationRoot root, BarItem barItem)
        {
	        if (string.IsNullOrWhiteSpace(barItem.Name))
		        return;

	        // Items whose Tag string passes IsValueTag are left untranslated.
	        if (IsValueTag(barItem.Tag as string))
		        return;

	        switch (barItem)
	        {
		        case BarBaseButtonItem button:
			        TranslateBarButton(root, button);
			        break;
		        // Drop-down items recurse into each linked item, so nested drop-downs are
		        // translated at every depth. Any other BarItem type throws.
		        case BarSubItem dropDown:
			        foreach (BarItemLink link in dropDown.ItemLinks)
			        {
				        TranslateBarItem(root, link.Item);
			        }
			        break;
		        default:
			        throw new NotSupportedException($"{barItem.GetType().Name} is not supported.");
	        }
        }

        private void TranslateCheckEdit(ITranslationRoot root, CheckEdit checkEdit)
        {
	        if (string.IsNullOrEmpty(checkEdit.Name))
		        return;
			
	        if (IsValueTag(checkEdit.Tag as string))
		        return;

	        var name = GetTranslationWithNull(checkEdit.Name);
	
	        if (string.IsNullOrEmpty(name))
	        {
		        // The error reports the control's Text, while a found translation is written to
		        // Properties.Caption, and only when it differs.
		        AddTranslationError(root, checkEdit.Name, checkEdit.Text);
	        }
	        else if (checkEdit.Properties.Caption != name)
	        {
		        checkEdit.Properties.Caption = name;
	        }
        }

        private void TranslateColumnView(ITranslationRoot root, ColumnView columnView)
        {
	        foreach (GridColumn column in columnView.Columns)
	        {
		        // Columns accept a Tag of any type through ToString, unlike the other items, which
		        // only read string tags.
		        if (IsValueTag(column.Tag?.ToString()))
			        continue;

		        var name = GetTranslationWithNull(column.Name);

		        if (string.IsNullOrEmpty(name))
		        {
			        AddTranslationError(root, column.Name, column.Caption);
		        }
		        else
		        {
			        column.Caption = name;
			        column.CustomizationCaption = name;
		        }
	        }
        }

        private void TranslateDataLayoutControl(ITranslationRoot root, DataLayoutControl control)
        {
	        TranslateLayoutControlGroup(root, control.Root);
        }

        private void TranslateGridControl(ITranslationRoot root, GridControl grid)
        {
	        foreach (var view in grid.Views)
	        {
		        switch (view)
		        {
			        case ColumnView columnView:
				        TranslateColumnView(root, columnView);
				        break;
			        default:
				        throw new NotSupportedException($"{view.GetType().Name} is not supported.");
		        }
	        }
        }

        private void TranslateLayoutControlGroup(ITranslationRoot root, LayoutControlGroup group)
        {
	        if (group.TextVisible && !IsValueTag(group.Tag as string))
	        {
		        var groupName = GetTranslationWithNull(group.Name);

		        // An error is recorded only when there is no translation and the group shows some
		        // text. When both are blank, the else branch still assigns the blank lookup result
		        // to Text.
		        if (string.IsNullOrWhiteSpace(groupName) && !string.IsNullOrWhiteSpace(group.Text))
		        {
			        AddTranslationError(root, group.Name, group.Text);
		        }
		        else
		        {
			        group.Text = groupName;
		        }
	        }

	        // After its own caption, the group's children are walked depth first. Any item that is
	        // neither a control item nor a group throws NotSupportedException.
	        foreach (BaseLayoutItem layoutItem in group.Items)
	        {
		        switch (layoutItem)
		        {
			        case LayoutControlItem controlItem:
				        TranslateLayoutControlItem(root, controlItem);
				        break;
			        case LayoutControlGroup layoutGroup:
				        TranslateLayoutControlGroup(root, layoutGroup);
				        break;
			        default:
				        throw new NotSupportedException();
		        }
	        }
        }

        private void TranslateLayoutControlItem(ITranslationRoot root, LayoutControlItem item)
        {
	        if (item.TextVisible && !IsValueTag(item.Tag as string))
	        {
		        var itemName = GetTranslationWithNull(item.Name);

		        if (string.IsNullOrWhiteSpace(itemName) && !string.IsNullOrWhiteSpace(item.Text))
		        {
			        AddTranslationError(root, item.Name, item.Text);
		        }
		        else
		        {
			        item.Text = itemName;
		        }
	        }
        }

        private void TranslateRibbonControl(ITranslationRoot root, RibbonControl ribbonControl)
        {
	        ribbonControl.Items.ForEach(i => TranslateBarItem(root, i));
	        ribbonControl.Pages.ForEach(p => TranslateRibbonPage(root, p));
        }

        private void TranslateRibbonPage(ITranslationRoot root, RibbonPage page)
        {
			// Groups are translated before the guard below, so a page skipped for its name, text
			// or tag still has its groups translated.
			page.Groups.ForEach(g => TranslateRibbonPageGroup(root, g));
			
	        if (string.IsNullOrWhiteSpace(page.Name) || IsValueTag(page.Tag as string) || string.IsNullOrWhiteSpace(page.Text))
		        return;

	        var name = GetTranslationWithNull(page.Name);

	        if (string.IsNullOrWhiteSpace(name))
	        {
		        AddTranslationError(root, page.Name, page.Text);
	        }
	        else
	        {
		        page.Text = name;
	        }
        }

        private void TranslateRibbonPageGroup(ITranslationRoot root, RibbonPageGroup group)
        {
	        if (string.IsNullOrWhiteSpace(group.Name) || IsValueTag(group.Tag as string) || string.IsNullOrWhiteSpace(group.Text))
		        return;

	        var name = GetTranslationWithNull(group.Name);

	        if (string.IsNullOrWhiteSpace(name))
	        {
		        AddTranslationError(root, group.Name, group.Text);
	        }
	        else
	        {
		        group.Text = name;
	        }
        }

        private void TranslateTabControl(ITranslationRoot root, XtraTabControl tabControl)
        {
	        foreach (XtraTabPage tabPage in tabControl.TabPages)
	        {
		        TranslateTabPage(root, tabPage);
	        }
        }

        private void TranslateTabPage(ITranslationRoot root, XtraTabPage item)
        {
	        if (string.IsNullOrEmpty(item.Name))
		        return;

	        if (IsValueTag(item.Tag as string))
		        return;

	        var name = GetTranslationWithNull(item.Name);

	        if (string.IsNullOrEmpty(name))
	        {
		        AddTranslationError(root, item.Name, item.Text);
	        }
	        else
	        {
		        item.Text = name;
	        }
        }

        private void TranslateToggleSwitch(ITranslationRoot root, ToggleSwitch toggleSwitch)
        {
	        var toggleSwitchOwnerTranslation = GetTranslationWithNull(toggleSwitch.Name);

	        if (string.IsNullOrEmpty(toggleSwitchOwnerTranslation))
	        {
		        AddTranslationError(root, toggleSwitch.Name, toggleSwitch.Properties.OnText);
	        }
	        else
	        {
		        // No name or tag check is made here. One translation fills both the on and off
		        // text, each with a leading space, so Enabled becomes " Enabled" for both states.
		        toggleSwitch.Properties.OnText = $" {toggleSwitchOwnerTranslation}";
		        toggleSwitch.Properties.OffText = $" {toggleSwitchOwnerTranslation}";
	        }
        }
    }
}
