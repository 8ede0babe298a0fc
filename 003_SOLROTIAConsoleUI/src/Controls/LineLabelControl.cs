/*
 * A label that auto-sizes horizontally and shows a line, with its text and line colors read from
 * ThemeManager when it is constructed.
 */
using DevExpress.XtraEditors;
using SOLROTIA.Console.UI.Business.Managers;

namespace SOLROTIA.Console.UI.Controls
{
    public class LineLabelControl : LabelControl
    {
        public LineLabelControl()
        {
            AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
            this.Appearance.ForeColor = ThemeManager.LineForeColor;
            this.Appearance.Options.UseForeColor = true;
            this.LineVisible = true;
            this.LineColor = ThemeManager.LineTopColor;
        }
    }
}
