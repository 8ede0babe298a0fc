/*
 * Decides where the console keeps its log, options file, update downloads and WebView2 cache. When
 * the program is neither under Program Files nor on a terminal server, the files go in the
 * application's own directory. Otherwise they go in "Daldevel\SOLROTIAConsole" under the user's
 * local application data, or under roaming application data on a terminal server. The folder is
 * created on first use. Both directories are worked out once, lazily, but the choice between them
 * is made again on each read.
 */
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.Utils;
using SOLROTIA.Console.Common.Services.ServiceLocator;

namespace SOLROTIA.Console.Common.Business.Helper;

public static class FileLocationHelper
{
    private static readonly Lazy<string> applicationDirectory = new(InitializeApplicationDirectory);
    private static readonly Lazy<string> localAppDirectory = new(InitializeLocalAppDirectory);

    public static string ApplicationDirectory => applicationDirectory.Value;

    /// <summary>
    /// Gives "SOLROTIA.Console.log" inside the chosen folder.
    /// </summary>
    public static string LogFileName => FileUtils.Combine(AppDataFolder, $"{AppName}.log");

    public static string OptionsFileName => FileUtils.Combine(AppDataFolder, $"{AppName}.cfg");

    public static string UpdateDownloadFolder =>
        FileUtils.Combine(AppDataFolder, "Update\\program files");

    public static string WebView2CacheFolder => FileUtils.Combine(AppDataFolder, "WebView2.Cache");

    private static string AppDataFolder
    {
        get
        {
            if (!IsInstalledInProgramFiles && !IsTerminalServer)
            {
                return ApplicationDirectory;
            }

            return LocalAppDirectory;
        }
    }

    private static object AppName => "SOLROTIA.Console";

    /// <summary>
    /// A simple prefix test that ignores case. A path under "C:\Program Files (x86)" also matches
    /// "C:\Program Files".
    /// </summary>
    private static bool IsInstalledInProgramFiles =>
        ApplicationDirectory.StartsWith(ProgramFilesDirectory, StringComparison.InvariantCultureIgnoreCase);

    /// <summary>
    /// Reads ServiceRegistry on every call, so the system service must be available before any path
    /// is requested.
    /// </summary>
    private static bool IsTerminalServer => ServiceRegistry.SystemService.IsRunningInTerminalServices &&
                                           ServiceRegistry.SystemService.IsServer;

    private static string LocalAppDirectory => localAppDirectory.Value;

    private static string LocalApplicationSubDirectory => "Daldevel\\SOLROTIAConsole";

    private static string ProgramFilesDirectory => Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles);

    /// <summary>
    /// True if Daldevel.Server.dll is in the directory itself or in its bin subfolder.
    /// </summary>
    public static bool ConstainsBRAROVANDll(string directory)
    {
        return FileUtils.Exists(FileUtils.Combine(directory, "bin\\Daldevel.Server.dll")) ||
               FileUtils.Exists(FileUtils.Combine(directory, "Daldevel.Server.dll"));
    }

    /// <summary>
    /// Tries the folder of the assembly that defines this class, then the folder of the entry
    /// assembly, then AppContext.BaseDirectory without its trailing separator. Any exception falls
    /// back to the current directory.
    /// </summary>
    private static string InitializeApplicationDirectory()
    {
        try
        {
            // Primary: assembly that defines FileLocationHelper (always valid in both app and test contexts)
            var assemblyLocation = typeof(FileLocationHelper).Assembly.Location;
            if (string.IsNullOrEmpty(assemblyLocation))
            {
                // Fallback: entry assembly
                assemblyLocation = System.Reflection.Assembly.GetEntryAssembly()?.Location;
            }
            if (!string.IsNullOrEmpty(assemblyLocation))
            {
                assemblyLocation = Path.GetDirectoryName(assemblyLocation);
            }

            // Last resort: AppContext.BaseDirectory (reliable in all .NET hosts)
            if (string.IsNullOrEmpty(assemblyLocation))
            {
                assemblyLocation = AppContext.BaseDirectory.TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);
            }

            return assemblyLocation;
        }
        catch
        {
            return Directory.GetCurrentDirectory();
        }
    }

    private static string InitializeLocalAppDirectory()
    {
        var localAppData = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);

        // On a terminal server the roaming folder replaces the local one.
        if (IsTerminalServer)
        {
            localAppData = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
        }

        var di = FileUtils.Combine(localAppData, LocalApplicationSubDirectory);

        if (!Directory.Exists(di))
        {
            FileUtils.CreateDirectory(di);
        }

        return di;
    }
}
