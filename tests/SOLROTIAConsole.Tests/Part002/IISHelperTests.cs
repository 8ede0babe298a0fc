using Microsoft.Web.Administration;
using SOLROTIA.Console.Common.Business.Helper.IIS;
using SOLROTIA.Console.Common.Business.Helper.Log;
using SOLROTIA.Console.Common.Business.Instance;
using Xunit;

namespace SOLROTIAConsole.Tests.Part002;

[Collection(HostStandInCollection.Name)]
public class IISHelperTests : IDisposable
{
    private readonly string root = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "solrotia-tests-" + Guid.NewGuid().ToString("N"))).FullName;
    private readonly IISHelper helper = new();

    public IISHelperTests() => Environment.SetEnvironmentVariable(ServerManager.StoreVariable, Path.Combine(root, "applicationHost.xml"));

    public void Dispose()
    {
        Environment.SetEnvironmentVariable(ServerManager.StoreVariable, null);
        Directory.Delete(root, true);
    }

    [Fact]
    public void InstanceManager_FindsOnlyApplicationsHoldingTheServer()
    {
        var server = Directory.CreateDirectory(Path.Combine(root, "server")).FullName;
        File.WriteAllText(Path.Combine(server, "Daldevel.Server.dll"), string.Empty);
        helper.CreateWebsite("Site1", "http", "*", 80, root, "DefaultAppPool", "", null, null);
        helper.CreateNewWebApplication("Site1", "/server", server);

        var instance = Assert.Single(new IISInstanceManager(new HostStandInCollection.Log()).GetInstances());

        Assert.Equal("Site1/server", instance.InstanceName);
        Assert.Equal(server, instance.InstallationPath);
    }
}
