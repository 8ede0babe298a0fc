/*
 * A control translates itself against a root, and the root collects translation errors by control
 * name and default text and exposes itself as a Control.
 */
using System.Windows.Forms;

namespace Daldevel.RemoteDesktopManager.Localizations
{
    public interface ITranslateControl
    {
        TranslationErrorItem[] TranslationErrors { get; }

        void Translate(ITranslationRoot root);
    }

    public interface ITranslationRoot
    {
        string Name { get; }

        TranslationErrorItem[] TranslationErrors { get; }

        void AddTranslationErrorItem(string controlName, string defaultText);

        void AddTranslationErrorItems(TranslationErrorItem[] items);

        Control ToControl();
    }
}
