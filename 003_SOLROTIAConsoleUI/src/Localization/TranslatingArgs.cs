using System;
using System.Windows.Forms;

namespace SOLROTIA.Console.UI.Localization;

/// <summary>
/// Event data that hands handlers two callbacks: one that translates a whole control and one that
/// maps a code to translated text.
/// </summary>
public class TranslatingArgs : EventArgs
{
    private readonly Func<string, string> getTranslationText;
    private readonly Action<Control> translateContol;

    public TranslatingArgs(Action<Control> translateContol, Func<string, string> getTranslationText)
    {
        // Both delegates are required; a null argument throws ArgumentNullException at
        // construction.
        this.translateContol = translateContol ?? throw new ArgumentNullException(nameof(translateContol));
        this.getTranslationText = getTranslationText ?? throw new ArgumentNullException(nameof(getTranslationText));
    }

    public string GetTranslationText(string code)
    {
        // Returns whatever the supplied lookup returns for the code, with no fallback of its own.
        return getTranslationText?.Invoke(code);
    }

    public void TranslateControl(Control control)
    {
        translateContol?.Invoke(control);
    }
}
