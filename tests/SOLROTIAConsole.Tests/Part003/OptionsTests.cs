using Daldevel.RemoteDesktopManager;
using Daldevel.RemoteDesktopManager.Properties;
using DevExpress.XtraTreeList.Localization;
using SOLROTIA.Console.Common.Business;
using SOLROTIA.Console.Common.Business.Helper;
using SOLROTIA.Console.UI.Business.Managers;
using SOLROTIA.Console.Windows;
using Xunit;

namespace SOLROTIAConsole.Tests.Part003;

/// <summary>
/// The options window's values, saved as FrmOptions saves them. The options file is the program's own, beside it, so the
/// test puts back what was there.
/// </summary>
public class OptionsTests
{
    [Fact]
    public void TreeListFilterMenu_HideAndShowItems_TakeTheirOwnTexts()
    {
        LocalizationManager.Initialize(false);

        Assert.Equal(UIResources.lblFindFilterHide, TreeListLocalizer.Active.GetLocalizedString(TreeListStringId.MenuFilterHide));
        Assert.Equal(UIResources.lblFindFilterShow, TreeListLocalizer.Active.GetLocalizedString(TreeListStringId.MenuFilterShow));
    }

    [Fact]
    public async Task Options_SavedAsTheOptionsWindowSavesThem_AreReadBack()
    {
        BrarovanConsoleServiceRegistry.Register();
        var saved = File.Exists(FileLocationHelper.OptionsFileName);
        var previous = OptionManager.Options;
        var options = OptionManager.Options;
        options.AutoUpdateReleaseType = ReleaseType.Beta;
        options.CurrentLanguage = "fr-FR";
        options.Theme = WindowsUITheme.Dark;

        try
        {
            await OptionManager.SaveOptions(options);

            var read = OptionManager.Options;
            Assert.Equal((ReleaseType.Beta, "fr-FR", WindowsUITheme.Dark), (read.AutoUpdateReleaseType, read.CurrentLanguage, read.Theme));
        }
        finally
        {
            await OptionManager.SaveOptions(previous);
            if (!saved)
            {
                File.Delete(FileLocationHelper.OptionsFileName);
            }
        }
    }
}
