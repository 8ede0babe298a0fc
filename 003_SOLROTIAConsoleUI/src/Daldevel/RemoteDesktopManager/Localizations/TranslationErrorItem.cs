/*
 * Records one text that found no translation: the key it was looked up under and the text it
 * showed. It can be written out as a resx data entry for a resource file.
 */
using System;

namespace Daldevel.RemoteDesktopManager.Localizations
{
    public class TranslationErrorItem : IComparable
    {
        public TranslationErrorItem(string controlName, string defaultText)
        {
            this.ControlName = controlName;
            this.DefaultText = defaultText;

            // An empty or null default text is replaced by the name, e.g. ("lblSave", "") keeps
            // "lblSave" as the text; ShowTranslationErrors lists such items as placeholders.
            if (string.IsNullOrEmpty(defaultText))
            {
                this.DefaultText = controlName;
            }
        }

        public string ControlName { get; set; }

        public string DefaultText { get; set; }

        /// <summary>
        /// Orders by ControlName, then by DefaultText, with ordinal comparison; any object of
        /// another type makes this item sort first.
        /// </summary>
        public int CompareTo(object obj)
        {
            if (obj.GetType() != typeof(TranslationErrorItem))
            {
                return -1;
            }

            int result = string.Compare(this.ControlName, ((TranslationErrorItem)obj).ControlName, StringComparison.Ordinal);
            if (result != 0)
            {
                return result;
            }

            return string.Compare(this.DefaultText, ((TranslationErrorItem)obj).DefaultText, StringComparison.Ordinal);
        }

        /// <summary>
        /// Only "&amp;" is escaped in the value; the name is written unchanged.
        /// </summary>
        public override string ToString()
        {
            return string.Format("  <data name=\"{0}\" xml:space=\"preserve\">\r\n    <value>{1}</value>\r\n  </data>", this.ControlName, this.DefaultText.Replace("&", "&amp;"));
        }
    }
}
