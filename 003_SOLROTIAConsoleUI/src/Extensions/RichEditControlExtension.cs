/*
 * Extends a DevExpress RichEditControl. It appends a bold, colored line, returns the range of the
 * last paragraph, and clears character formatting at the document end so that later text does not
 * inherit the style of the last line.
 */
namespace SOLROTIA.Console.UI.Extensions
{
    using System.Drawing;
    using DevExpress.XtraRichEdit;

    public static class RichEditControlExtension
    {
        public static void AppendColorAndBoldLine(this RichEditControl richEditControl, string message, Color color)
        {
            // Computed before appending: the new text's format range starts here and spans
            // message.Length characters. A null message appends nothing and formats a zero-length
            // range.
            var start = richEditControl.Document.Length - 1;

            // BeginUpdate and EndUpdate batch these edits into one refresh, and the finally block
            // makes sure EndUpdate runs even if formatting throws.
            richEditControl.Document.BeginUpdate();
            try
            {
                richEditControl.Document.AppendText(message ?? string.Empty);

                var range = richEditControl.Document.CreateRange(start, message?.Length ?? 0);
                var chp = richEditControl.Document.BeginUpdateCharacters(range);

                chp.ForeColor = color;
                chp.Bold = true;

                richEditControl.Document.EndUpdateCharacters(chp);

                // The line break is appended after the range is formatted and lies outside it, so
                // it is not bolded or colored.
                richEditControl.Document.AppendText("\n");
            }
            finally
            {
                richEditControl.Document.EndUpdate();
            }

            // Runs after the update closes, so the caret and selection land on the new document
            // end.
            ResetCharacterProperties(richEditControl);
        }

        /// <summary>
        /// Takes the range of the final paragraph, indexed as Count - 1 in the document's paragraph
        /// collection.
        /// </summary>
        public static DevExpress.XtraRichEdit.API.Native.DocumentRange GetLastLine(this RichEditControl richEditControl)
        {
            return richEditControl.Document.Paragraphs[richEditControl.Document.Paragraphs.Count - 1].Range;
        }

        /// <summary>
        /// Moves the caret to the end and resets formatting on an empty range there, so text typed
        /// or appended next starts with default character properties.
        /// </summary>
        private static void ResetCharacterProperties(this RichEditControl richEditControl)
        {
            // Place the caret at the end of the document.
            richEditControl.Document.CaretPosition = richEditControl.Document.Range.End; 
            // Create a text range that ends the document.
            var textRange = richEditControl.Document.CreateRange(richEditControl.Document.Range.End.ToInt(), 0); 
            // Select this range.
            richEditControl.Document.Selection = textRange; 

            // Start updating character properties.
            DevExpress.XtraRichEdit.API.Native.CharacterProperties cp = richEditControl.Document.BeginUpdateCharacters(textRange); 
            // Reset the character properties.
            cp.Reset(); 
            // End updating character properties.
            richEditControl.Document.EndUpdateCharacters(cp); 
        }
    }
}
