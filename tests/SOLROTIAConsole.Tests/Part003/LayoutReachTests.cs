using DevExpress.XtraEditors;
using SOLROTIA.Console.Common.Business;
using SOLROTIA.Console.Common.Business.Argument;
using SOLROTIA.Console.UI.Business.Managers;
using SOLROTIA.Console.UI.Form;
using SOLROTIA.Console.UI.Form.ServerInstall;
using SOLROTIA.Console.UI.Interfaces;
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
    public void BasicInstallPage_CertificateAndModulesExpanded_ShowTheirSettingsAndKeepTheDatabaseWithinReach()
    {
        BrarovanConsoleServiceRegistry.Register();
        using var wizard = new FrmBasicServerInstall();
        wizard.Show();
        var page = wizard.Controls.Find("UCBasicInstall", true).Single();
        // As where a SQL Server is found: the database group is shown, below the collapsed groups.
        ((IWizardPage)page).Parameters = new BasicInstallArguments { DatabaseType = DatabaseEngine.SqlServer };
        var layout = (ScrollableControl)page.Controls.Find("dataLayoutControl1", true).Single();
        var certificate = page.Controls.Find("ucBasicCertificate1", true).Single();
        var modules = page.Controls.Find("ucBasicModules1", true).Single();
        var database = page.Controls.Find("ucBasicInstallDatabase1", true).Single();

        // The header buttons of the certificate group, then of the modules group below it.
        foreach (var expand in layout.Controls.OfType<SimpleButton>().Where(b => b.Text == "+").OrderBy(b => b.Top).ToList())
        {
            expand.PerformClick();
            Application.DoEvents();
        }

        Assert.True(Reachable(certificate), "the certificate settings are hidden");
        // Its last row, below the file box and its "..." button.
        Assert.True(Reachable(certificate.Controls.Find("txtCertificatePassword", true).Single()), "the certificate password is cut off");
        Assert.False(certificate.Bounds.IntersectsWith(modules.Bounds) || modules.Bounds.IntersectsWith(database.Bounds), "the groups below did not move down");
        layout.ScrollControlIntoView(database);
        Assert.True(Reachable(database), "the database settings are out of reach");
    }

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

    /// <summary>Shown inside each parent's visible area, and the topmost control at its centre.</summary>
    private static bool Reachable(Control control)
    {
        var area = control.RectangleToScreen(control.ClientRectangle);
        var centre = control.Parent.PointToClient(new Point(area.X + area.Width / 2, area.Y + area.Height / 2));
        for (var parent = control.Parent; parent != null; parent = parent.Parent)
        {
            if (!parent.RectangleToScreen(parent.ClientRectangle).Contains(area)) return false;
        }

        return control.Visible && control.Parent.GetChildAtPoint(centre) == control;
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
