/*
 * Forms the shared base for the console's forms. The constructor runs InitializeComponent, then
 * the virtual OnInitializingComponent for subclass layout, then Translate. Translate localizes
 * every control, the tooltip and the title, then raises Translating for extra work. With a
 * debugger attached, it then reports missing translations as resource entries.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraBars.Ribbon;
using SOLROTIA.Console.Common.Business.Manager;
using SOLROTIA.Console.UI.Business.Managers;
using SOLROTIA.Console.UI.Helper;
using SOLROTIA.Console.UI.Localization;
using Daldevel.RemoteDesktopManager.Localizations;
using Daldevel.Utils;

namespace SOLROTIA.Console.UI.Form.Base;

/// <summary>
/// The base form used by all forms.
/// Do not inherit this form.
/// </summary>
public class FrmBaseRibbon : RibbonForm, ITranslationRoot
{
    private IContainer components;
    
    /// <summary>
    /// Holds one entry per control name, added by subclasses or Translating handlers.
    /// </summary>
    private readonly List<TranslationErrorItem> translationErrors = new List<TranslationErrorItem>();
    
    public FrmBaseRibbon()
    {
        Initialize();
    }

    public event EventHandler<TranslatingArgs> Translating;

    [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public TranslationErrorItem[] TranslationErrors => BuildTranslationErrorsList();

    string ITranslationRoot.Name => base.Name;

    /// <summary>
    /// Looks up "TypeName_Text" and walks up base types; e.g. FrmAccessUriEdit with no entry tries
    /// FrmBaseOkDialog_Text next, and stops with empty once the direct base is Form.
    /// </summary>
    public static string GetTitleTranslation(Type type)
    {
        string translation = LocalizationManager.GetTranslationWithNull(type.Name + "_Text");
        
        if (string.IsNullOrEmpty(translation))
        {
            if (type.BaseType == typeof(System.Windows.Forms.Form))
            {
                return string.Empty;
            }

            return GetTitleTranslation(type.BaseType);
        }

        return translation;
    }

    public void AddTranslationErrorItem(string controlName, string defaultText)
    {
        AddTranslationErrorItem(new TranslationErrorItem(controlName, defaultText));
    }
    
    public void AddTranslationErrorItems(TranslationErrorItem[] items)
    {
        items.ForEach(AddTranslationErrorItem);
    }

    public Control ToControl()
    {
        return this;
    }

    /// <summary>
    /// Called after InitializeComponent();
    /// Layout changes must be done before the Translate()
    /// method and after the InitializeComponent() call back
    /// </summary>
    protected virtual void OnInitializingComponent()
    {
        ThemeManager.ApplyFormStyle(this);
    }

    private void AddTranslationErrorItem(TranslationErrorItem item)
    {
        // The first item for a control name wins; later ones are dropped silently.
        if (this.translationErrors.Exists(e => e.ControlName == item.ControlName))
        {
            return;
        }
        
        System.Console.WriteLine(item.ToString());
        
        this.translationErrors.Add(item);
    }
    
    private TranslationErrorItem[] BuildTranslationErrorsList()
    {
        var errors = new List<TranslationErrorItem>();
        
        errors.AddRange(this.translationErrors.ToArray());
        
        LocalizationSource.GetTranslationErrors(this, errors);
        
        // Merges recorded items with those found by the localization source, dropping duplicates
        // by the item's own equality.
        return errors.Distinct().ToArray();
    }

    private void Initialize()
    {
        InitializeComponent();
        OnInitializingComponent();
        Translate();
    }
    
    private void ShowTranslationErrors()
    {
        // Only shown while debugging.
        if (Debugger.IsAttached == false)
        {
            return;
        }
        
        if (TranslationErrors.IsNullOrEmpty())
        {
            return;
        }
        
        var sb = new System.Text.StringBuilder();

        foreach (var item in TranslationErrors)
        {
            // Named entries with real default text go first, e.g. lblUri with "URI", with
            // ampersands escaped for XML.
            if (item.ControlName == item.DefaultText)
            {
                continue;
            }
            
            string value = $"  <data name=\"{item.ControlName}\" xml:space=\"preserve\">\r\n    <value>{item.DefaultText.Replace("&", "&amp;")}</value>\r\n  </data>";
            sb.AppendLine(value);
        }

        // Ensures the separator line is written once, before the entries whose default text is
        // just their name.
        bool newLine = false;

        foreach (var item in TranslationErrors)
        {
            if (item.ControlName != item.DefaultText)
            {
                continue;
            }

            string value = $"  <data name=\"{item.ControlName}\" xml:space=\"preserve\">\r\n    <value>{item.ControlName}</value>\r\n  </data>";
            
            if (newLine == false)
            {
                sb.AppendLine("-------------------");
                newLine = true;
            }
            
            sb.AppendLine(value);

        }

        try
        {
            // Clipboard failures are ignored; the warning still shows the same text.
            Clipboard.SetText(sb.ToString());
        }
        catch
        {
            // ignored
        }

        MessageHelper.Warning(this, sb.ToString());
    }

    private void Translate()
    {
        try
        {
            // Controls and title first, then handlers, so errors they add are included in the
            // report.
            TranslateControls();
            TranslateTitle();
            this.Translating?.Invoke(this, new TranslatingArgs(this.TranslateControl, LocalizationManager.GetTranslationWithNull));
            ShowTranslationErrors();
        }
        catch (Exception ex)
        {
            LogManager.GetLogger().LogError(ex);
            // Any failure stops the remaining steps, including the report.
            MessageHelper.Error(this, ex.Message, false);
        }
    }

    private void TranslateControl(Control control)
    {
        if (LocalizationManager.CanTranslateControl(control))
        {
            LocalizationManager.TranslateControl(this, control);
        }

        // Such controls are translated themselves but their children are not visited.
        if (control is ITranslateControl translate)
        {
            return;
        }
        
        for (int i = 0; i < control.Controls.Count; i++)
        {
            TranslateControl(control.Controls[i]);
        }
    }

    private void TranslateControls()
    {
        for (int i = 0; i < this.Controls.Count; i++)
        {
            Control c = this.Controls[i];
            
            TranslateControl(c);
        }

        
        // Picks up a ToolTip only when the form has a field of that name.
        if (ReflectionUtils.ReadFieldValue(this, "toolTip", true) is ToolTip toolTip)
        {
            LocalizationManager.TranslateToolTip(this, toolTip);
        }
    }

    private void TranslateTitle()
    {
        string newTitle = GetTitleTranslation(GetType());
        if (string.IsNullOrEmpty(newTitle) == false)
        {
            this.Text = newTitle;
        }
        else
        {
            // A fixed application title replaces the designer text when no translation is found.
            Text = "Northwind Server Console";
        }
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        this.components = new System.ComponentModel.Container();
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.ClientSize = new System.Drawing.Size(800, 450);
        this.Text = "FrmBase";
    }
}
