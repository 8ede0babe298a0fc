/*
 * Makes a DevExpress check editor draw as a radio button. Because every instance uses group index
 * 0, those placed in one container act as one mutually exclusive group.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;

namespace SOLROTIA.Console.UI.Controls
{
    public class EnhancedRadioButton : CheckEdit
    {
        public EnhancedRadioButton()
        {
            Properties.CheckStyle = CheckStyles.Radio;
            Properties.RadioGroupIndex = 0;
        }
    }
}
