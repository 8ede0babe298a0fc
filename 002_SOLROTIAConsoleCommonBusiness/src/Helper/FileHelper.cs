/*
 * Compares and nests directory paths, and picks a file path that does not overwrite an existing
 * file. A taken name gets the next number in parentheses. Paths are resolved to full names and
 * compared ignoring case.
 */
namespace SOLROTIA.Console.Common.Business.Helper;

public class FileHelper
{
    /// <summary>
    /// Empty or null paths never count as equal. Relative paths are resolved against the current
    /// directory before comparing.
    /// </summary>
    public static bool AreDirectoriesEqual(string path1, string path2)
    {
        if (string.IsNullOrEmpty(path1) || string.IsNullOrEmpty(path2))
        {
            return false;
        }

        var dirInfo1 = new DirectoryInfo(path1);
        var dirInfo2 = new DirectoryInfo(path2);

        return dirInfo1.FullName.Equals(dirInfo2.FullName, StringComparison.OrdinalIgnoreCase);
    }

    public static bool AreDirectoriesOverlapping(string path1, string path2)
    {
        if (string.IsNullOrEmpty(path1) || string.IsNullOrEmpty(path2))
        {
            return false;
        }

        // Trailing separators are trimmed so that "C:\data\" and "C:\data" compare as equal.
        path1 = path1.TrimEnd(Path.DirectorySeparatorChar);
        path2 = path2.TrimEnd(Path.DirectorySeparatorChar);

        return AreDirectoriesEqual(path1, path2) || IsChildDirectory(path1, path2) || IsChildDirectory(path2, path1);
    }

    /// <summary>
    /// A path with no extension is treated as a folder and the file name is added to it. If the
    /// result exists, a numbered name is used. With report.txt and report(2).txt present, the
    /// result is report(3).txt.
    /// </summary>
    public static string BuildFilePath(string path, string filename)
    {
        if (path != null && !Path.HasExtension(path))
        {
            path = Path.Combine(path, filename);
        }

        if (File.Exists(path))
        {
            path = Path.Combine(Path.GetDirectoryName(path) ?? string.Empty, $"{IncrementFileCount(path)}{Path.GetExtension(path)}");
        }

        return path;
    }

    /// <summary>
    /// Walks up the child's ancestors. Equal paths do not count, so only a true descendant returns
    /// true.
    /// </summary>
    public static bool IsChildDirectory(string parentPath, string childPath)
    {
        var parentDir = new DirectoryInfo(parentPath);
        var childDir = new DirectoryInfo(childPath);

        while (childDir.Parent != null)
        {
            if (childDir.Parent.FullName.Equals(parentDir.FullName, StringComparison.OrdinalIgnoreCase))
            {
                return true;
            }
            childDir = childDir.Parent;
        }

        return false;
    }

    private static string IncrementFileCount(string path)
    {
        // Lists files in the same folder whose names start with the base name, with any suffix or
        // extension.
        string[] fileName = Directory.GetFiles(Path.GetDirectoryName(path) ?? string.Empty, $"{Path.GetFileNameWithoutExtension(path)}*");
        var num = 0;

        foreach (var file in fileName)
        {
            // Uses the last '(' and ')' in the whole path, and only a whole number between them
            // counts.
            var beginPos = file.LastIndexOf('(');
            var endPos = file.LastIndexOf(')');
            if (beginPos >= 0 && endPos >= 0 &&
                int.TryParse(file.Substring(beginPos + 1, endPos - beginPos - 1), out var fileNum))
            {
                num = num > fileNum ? num : fileNum;
            }
        }

        // The highest number found plus one. If none is found, the result is base(1).
        return $"{Path.GetFileNameWithoutExtension(path)}({num + 1})";
    }
}
