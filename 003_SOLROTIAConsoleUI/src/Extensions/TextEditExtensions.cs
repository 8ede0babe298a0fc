/*
 * Treats a TextEdit as filled when its Text is neither null nor empty, so whitespace alone counts
 * as a value.
 */
using DevExpress.XtraEditors;

namespace SOLROTIA.Console.UI.Extensions
{
    public static class TextEditExtensions
    {
        public static bool HasValue(this TextEdit textEdit)
        {
            return !string.IsNullOrEmpty(textEdit.Text);
        }
    }
}
