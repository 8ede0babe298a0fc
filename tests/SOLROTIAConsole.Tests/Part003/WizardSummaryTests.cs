using SOLROTIA.Console.Common.Business.Argument;
using Xunit;

namespace SOLROTIAConsole.Tests.Part003;

/// <summary>
/// The text the wizards' confirmation page lists: the parameters' own summary.
/// </summary>
public class WizardSummaryTests
{
    [Fact]
    public void UpgradeSummary_NamesTheInstanceAndItsPackage_OrTheDownload()
    {
        var summary = new UpgradeArguments { SOLROTIAPath = "/srv/solrotia", UpgradeZipPath = "/tmp/server-2024.1.1.zip" }.ToString();

        Assert.Equal(new[] { "Update Parameters", "Update Path: /srv/solrotia", "Update File: /tmp/server-2024.1.1.zip", "" }, summary.Split(new[] { Environment.NewLine }, StringSplitOptions.None));
        Assert.Contains("Update File: Download lastest", new UpgradeArguments { SOLROTIAPath = "/srv/solrotia" }.ToString());
    }
}
