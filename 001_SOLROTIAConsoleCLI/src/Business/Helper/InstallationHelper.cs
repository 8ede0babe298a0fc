using System;
using System.IO;
using SOLROTIA.Console.CLI.Business.Install;

namespace SOLROTIA.Console.CLI.Business.Helper
{
  public class InstallationHelper
  {
    /// <summary>
    ///   Check if we have write permission to create an AppData folder in the specified physical path.
    /// </summary>
    /// <param name="physicalPath">The physical path</param>
    public bool CheckWritePermission(string physicalPath)
    {
      // The test runs inside an AppData subfolder, which is created and left in place.
      var appDataPath = Path.Combine(physicalPath, InstallConfiguration.AppDataFolder);
      try
      {
        // Ensure that the target exists.
        if (!Directory.Exists(appDataPath))
        {
          Directory.CreateDirectory(appDataPath);
        }

        // Write a test file to the directory that we want to delete later.
        string tempfilepath = Path.Combine(appDataPath, "test.txt");
        File.CreateText(tempfilepath).Close();

        File.Delete(tempfilepath);

        return true;
      }
      catch (Exception)
      {
        // Any failure, including an invalid or null path, counts as no write permission.
        return false;
      }
    }
  }
}
