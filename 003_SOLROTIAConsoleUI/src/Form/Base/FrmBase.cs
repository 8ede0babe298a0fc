using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using SOLROTIA.Console.Common.Business.Manager;
using SOLROTIA.Console.UI.Business.Managers;
using SOLROTIA.Console.UI.Helper;
using SOLROTIA.Console.UI.Localization;
using Daldevel.RemoteDesktopManager.Localizations;

namespace SOLROTIA.Console.UI.Form.Base;

/// <summary>
/// The base of the dialogs: styles the form, lets derived forms build their controls, then
/// translates them, in the same order as <see cref="FrmBaseRibbon"/> does for the main window.
/// </summary>
public class FrmBase : XtraForm, ITranslationRoot
{
    private readonly List<TranslationErrorItem> translationErrors = new List<TranslationErrorItem>();

    public FrmBase()
    {
        // Controls are created first by the derived forms, and translation runs last so it sees
        // the final control tree.
        OnInitializingComponent();
        Translate();
    }

    public event EventHandler<TranslatingArgs> Translating;

    [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public TranslationErrorItem[] TranslationErrors
    {
        get
        {
            var errors = new List<TranslationErrorItem>(translationErrors);
            LocalizationSource.GetTranslationErrors(this, errors);
            return errors.Distinct().ToArray();
        }
    }

    string ITranslationRoot.Name => base.Name;

    public void AddTranslationErrorItem(string controlName, string defaultText)
    {
        if (!translationErrors.Exists(e => e.ControlName == controlName))
        {
            translationErrors.Add(new TranslationErrorItem(controlName, defaultText));
        }
    }

    public void AddTranslationErrorItems(TranslationErrorItem[] items)
    {
        foreach (var item in items)
        {
            AddTranslationErrorItem(item.ControlName, item.DefaultText);
        }
    }

    public Control ToControl()
    {
        return this;
    }

    /// <summary>
    /// Called before the translation; derived forms call their InitializeComponent() here, after
    /// the base call.
    /// </summary>
    protected virtual void OnInitializingComponent()
    {
        ThemeManager.ApplyFormStyle(this);
    }

    private void Translate()
    {
        try
        {
            foreach (Control control in Controls)
            {
                TranslateControl(control);
            }

            string title = FrmBaseRibbon.GetTitleTranslation(GetType());
            if (!string.IsNullOrEmpty(title))
            {
                Text = title;
            }

            Translating?.Invoke(this, new TranslatingArgs(TranslateControl, LocalizationManager.GetTranslationWithNull));
        }
        catch (Exception ex)
        {
            LogManager.GetLogger().LogError(ex);
            MessageHelper.Error(this, ex.Message, false);
        }
    }

    private void TranslateControl(Control control)
    {
        if (LocalizationManager.CanTranslateControl(control))
        {
            LocalizationManager.TranslateControl(this, control);
        }

        // A control that translates itself handles its own children.
        if (control is ITranslateControl)
        {
            return;
        }

        foreach (Control child in control.Controls)
        {
            TranslateControl(child);
        }
    }
}
