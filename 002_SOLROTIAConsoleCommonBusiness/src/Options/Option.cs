/*
 * Serializable user options, holding only the interface language, which the constructor sets to
 * "en-US".
 */
using System;
using System.ComponentModel;

namespace SOLROTIA.Console.Common.Business.Options
{
    [Serializable]
    public class Option
    {
        public Option()
        {
            this.CurrentLanguage = "en-US";
        }

        [DefaultValue("en-US")]
        public string CurrentLanguage { get; set; }
    }
}
