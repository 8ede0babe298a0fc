using System.Linq;
using SOLROTIA.Console.Common.Business.Argument;
using SOLROTIA.Console.Common.Business.Helper;
using SOLROTIA.Console.Common.Business.Helper.Log;

namespace SOLROTIA.Console.CLI.Business.Install.Validation
{
  internal class WebApplicationName
  {
    protected InstallArguments Arguments { get; set; }

    private ILogger Logger { get; }

    public WebApplicationName(ILogger logger, InstallArguments installArguments)
    {
      Logger = logger;
      Arguments = installArguments;
    }

    /// <summary>
    /// Validation mutates the arguments: it normalizes the application name to start with "/" and
    /// may set ExistingApplication, so later steps depend on it running first.
    /// </summary>
    public bool Validate()
    {
      // A name such as "solrotia" becomes "/solrotia"; an already rooted name is left as is.
      if (!Arguments.WebApplicationName.StartsWith("/"))
      {
        Arguments.WebApplicationName = "/" + Arguments.WebApplicationName;
      }

      var iisHelper = new IISHelper();

      //CHECK IF WEBSITE EXIST IN IIS
      if (!iisHelper.SiteExists(Arguments.WebsiteName ?? "Default Web Site"))
      {
        Logger.LogError("Website " + Arguments.WebsiteName + " doesn't exist in IIS.");
        return false;
      }

      //CHECK IF INSTALLATION FOLDER IS THE SAME AS EXISTING SITE
      var iisSites = iisHelper.GetSitesPath();
      // The comparison is ordinal and ignores case, so "C:\Sites\A" matches "c:\sites\a"; paths
      // differing only by a trailing slash do not match.
      var sameSite = iisSites.Any(sitePath => string.Compare(Arguments.SOLROTIAInstallationPath, sitePath, System.StringComparison.OrdinalIgnoreCase) == 0);
      if (sameSite)
      {
        Logger.LogError("Folder installation '" + Arguments.GetSolrotiaFullPath() + "' can't have the same physical path as a site.");
        return false;
      }

      //CHECK IF INSTALLATION FOLDER IS PARENT FOLDER
      var iisParentSitesPath = iisHelper.GetOtherSitesPath(Arguments.WebsiteName ?? "Default Web Site");
      // Only the immediate parent folder is compared, so installing inside the physical path of
      // another site is rejected.
      string pathParent = System.IO.Directory.GetParent(Arguments.SOLROTIAInstallationPath).ToString();
      var existingParentSite = iisParentSitesPath.Any(otherSitePath => string.Compare(pathParent, otherSitePath, System.StringComparison.OrdinalIgnoreCase) == 0);
      if (existingParentSite)
      {
        Logger.LogError("Folder installation '" + Arguments.GetSolrotiaFullPath() + "' can't be installed to another site physical path.");
        return false;
      }

      //Set this variable to true avoid to reinstall the application if it already exist
      if (iisHelper.ApplicationExist(Arguments.WebApplicationName))
      {
        Arguments.ExistingApplication = true;
      }

      return true;
    }
  }
}
