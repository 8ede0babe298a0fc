using DevExpress.XtraEditors;
using SOLROTIA.Console.UI.Business.Managers;
using SOLROTIA.Console.UI.Form.ServerInstall;
using SOLROTIA.Console.Windows;
using SOLROTIAConsole.Tests.Part002;
using System.Drawing;
using System.Windows.Forms;
using Xunit;

namespace SOLROTIAConsole.Tests.Part003;

/// <summary>
/// Every control of a wizard page within reach and readable, as DevExpress lays the page out, on the
/// DevExpress stand-in (Windows Forms on Mono: the tests need a display, as the program does).
/// </summary>
[Collection(HostStandInCollection.Name)]
public class LayoutReachTests
{
    [Fact]
    public void DatabasePage_ButtonsOneLineHigh_ShowTheirCaptionInTheProgramsFont()
    {
        var font = WindowsFormsSettings.DefaultFont;
        try
        {
            BrarovanConsoleServiceRegistry.Register();
            ThemeManager.ApplyTheme();
            using var wizard = new FrmKestrelAdvancedServerInstall();
            wizard.Show();
            ((Button)wizard.Controls.Find("btnToggleSqlInstall", true).Single()).PerformClick();
            Application.DoEvents();
            var button = wizard.Controls.Find("butTestConnection", true).Single();

            Assert.True(button.Height < 23, "the button is no longer one line high: the test proves nothing");
            Assert.True(CaptionPixels(button) > 0, "the button shows no caption");
        }
        finally
        {
            WindowsFormsSettings.DefaultFont = font;
        }
    }

    /// <summary>The dark pixels inside the button's border, as it paints itself.</summary>
    private static int CaptionPixels(Control control)
    {
        using var image = new Bitmap(control.Width, control.Height);
        control.DrawToBitmap(image, new Rectangle(Point.Empty, control.Size));
        var count = 0;
        for (var x = 4; x < control.Width - 4; x++)
        {
            for (var y = 3; y < control.Height - 3; y++)
            {
                var pixel = image.GetPixel(x, y);
                if (pixel.R < 100 && pixel.G < 100 && pixel.B < 100) count++;
            }
        }

        return count;
    }
}
