using Microsoft.Web.Administration;
using SOLROTIA.Console.Common.Business.Exceptions;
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
    public void SiteAndPool_AreCreatedFoundAndRemoved()
    {
        helper.CreateApplicationPool("/solrotia", IISHelper.FrameWorkRuntimeV40, ManagedPipelineMode.Integrated, ProcessModelIdentityType.ApplicationPoolIdentity);
        helper.CreateWebsite("Site1", "http", null, 8080, root, "/solrotia", "", null, null);

        using (var fresh = new ServerManager())
        {
            var site = Assert.Single(fresh.Sites);
            Assert.Equal("Site1", site.Name);
            Assert.Equal("*:8080:", site.Bindings[0].BindingInformation);
            Assert.Equal("solrotia", site.Applications[0].ApplicationPoolName);
            Assert.Equal(root, site.Applications[0].VirtualDirectories[0].PhysicalPath);
            Assert.Equal(IISHelper.FrameWorkRuntimeV40, Assert.Single(fresh.ApplicationPools).ManagedRuntimeVersion);
        }

        Assert.True(helper.SiteExist("site1"));
        Assert.True(helper.ApplicationPoolExists("/solrotia"));
        Assert.True(helper.BindingIsUsed("http", "*", 8080, ""));
        Assert.False(helper.BindingIsUsed("http", "*", 8081, ""));

        Assert.True(helper.DeleteWebsite("Site1"));
        helper.DeleteApplicationPool("/solrotia");

        using (var fresh = new ServerManager())
        {
            Assert.Empty(fresh.Sites);
            Assert.Empty(fresh.ApplicationPools);
        }

        Assert.False(helper.DeleteWebsite("Site1"));
        Assert.Throws<SolrotiaException>(() => helper.DeleteApplicationPool("/solrotia"));
    }

    [Fact]
    public void Application_IsAddedUnderTheSite_AndDeleted()
    {
        helper.CreateWebsite("Site1", "http", "*", 80, root, "DefaultAppPool", "", null, null);
        var appFolder = Directory.CreateDirectory(Path.Combine(root, "app")).FullName;

        helper.CreateNewWebApplication("Site1", "/app", appFolder);

        Assert.True(helper.ApplicationExist("Site1", "/app"));
        Assert.False(helper.ApplicationExist("Other", "/app"));
        using (var fresh = new ServerManager())
        {
            var app = fresh.Sites[0].Applications.Single(a => a.Path == "/app");
            Assert.Equal("app", app.ApplicationPoolName);
            Assert.Equal(appFolder, app.VirtualDirectories[0].PhysicalPath);
        }

        Assert.True(helper.DeleteApplication("Site1", "/app"));
        Assert.False(helper.DeleteApplication("Site1", "/app"));
        using (var fresh = new ServerManager())
        {
            Assert.Equal("/", Assert.Single(fresh.Sites[0].Applications).Path);
        }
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
