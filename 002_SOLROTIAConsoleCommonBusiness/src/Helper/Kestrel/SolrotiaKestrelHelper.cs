using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.ServiceProcess;
using SOLROTIA.Console.Common.Business.Helper.Log;
using SOLROTIA.Console.Common.Business.Instance.InstanceDetail;
using SOLROTIA.Console.Common.Business.Instance.Interfaces;

namespace SOLROTIA.Console.Common.Business.Helper.Kestrel;

/// <summary>
/// Finds the instances run by Kestrel: one per Windows service named
/// "Daldevel_Server_Kestrel (web app id)" whose program folder holds the product. The folder is the
/// instance's id.
/// </summary>
public class SolrotiaKestrelHelper
{
    private const string ServiceNamePrefix = "Daldevel_Server_Kestrel (";

    public SolrotiaKestrelHelper(ILogger logger)
    {
        Logger = logger;
    }

    private ILogger Logger { get; }

    public IEnumerable<IWebApp> GetAllSolrotiaWebApps()
    {
        var serviceNames = new List<string>();
        foreach (var service in ServiceController.GetServices())
        {
            using (service)
            {
                if (service.ServiceName.StartsWith(ServiceNamePrefix, StringComparison.OrdinalIgnoreCase))
                {
                    serviceNames.Add(service.ServiceName);
                }
            }
        }

        foreach (var serviceName in serviceNames)
        {
            var serviceHelper = new ServiceHelper(serviceName);
            if (!string.IsNullOrEmpty(serviceHelper.ApplicationPath) && SolrotiaDllProperties.GetSolrotiaDllProperties(serviceHelper.ApplicationPath) != null)
            {
                yield return new KestrelWebApp(Logger)
                {
                    PhysicalPath = serviceHelper.ApplicationPath,
                    WebSiteName = serviceHelper.DisplayName
                };
            }
        }
    }

    /// <summary>
    /// The instance installed in the folder <paramref name="id"/>; null when no Kestrel service runs
    /// the product from there.
    /// </summary>
    public IWebApp GetSolrotiaWebApp(string id)
    {
        var folder = NormalizeFolder(id);
        return GetAllSolrotiaWebApps().FirstOrDefault(webApp => string.Equals(NormalizeFolder(webApp.PhysicalPath), folder, StringComparison.OrdinalIgnoreCase));
    }

    private static string NormalizeFolder(string path)
    {
        return Path.GetFullPath(path).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);
    }
}
