using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using Daldevel.Utils;

namespace SOLROTIA.Console.Common.Business.Helper;

public class ZipHelper
{
    #region Operations
    /// <summary>
    /// Returns false without throwing for empty paths, a destination that cannot be created, or
    /// a non-.zip extension; extraction errors still throw.
    /// </summary>
    public static bool UnzipFile(string zipFile, string directory, bool deleteZip, bool overwriteExistingFiles = false)
    {
        // Parameters validation
        if (string.IsNullOrEmpty(zipFile))
        {
            return false;
        }

        if (string.IsNullOrEmpty(directory))
        {
            return false;
        }

        // Create the destination directory
        FileUtils.CreateDirectory(directory, false);
        // The directory is created before the extension check, so it may exist even when false
        // is returned.
        if (!Directory.Exists(directory))
        {
            return false;
        }

        // It's a zip file?
        if (string.Compare(FileUtils.GetExtension(zipFile), ".zip", StringComparison.OrdinalIgnoreCase) != 0)
        {
            return false;
        }

        // Extract the files
        ExtractToDirectory(zipFile, directory, overwriteExistingFiles);

        // Delete the old zip file?
        if (deleteZip)
        {
            // The archive is deleted only after every entry has been extracted successfully.
            File.Delete(zipFile);
        }

        return true;
    }
    
    /// <summary>
    /// Returns the text of the archive entry with the given name, matched against the full
    /// entry path first and then against the file name alone; null when the archive has no
    /// such entry.
    /// </summary>
    public static string ExtractFileContent(string zipFile, string fileName)
    {
        using (var archive = ZipFile.OpenRead(zipFile))
        {
            var entry = archive.Entries.FirstOrDefault(e => string.Equals(e.FullName, fileName, StringComparison.OrdinalIgnoreCase))
                        ?? archive.Entries.FirstOrDefault(e => string.Equals(e.Name, fileName, StringComparison.OrdinalIgnoreCase));
            if (entry == null)
            {
                return null;
            }

            using (var reader = new StreamReader(entry.Open()))
            {
                return reader.ReadToEnd();
            }
        }
    }

    private static void ExtractToDirectory(string zipFile, string directory, bool overwriteExistingFiles)
    {
        // https://msdn.microsoft.com/en-us/library/system.io.compression.zipfile.extracttodirectory.aspx
        if (string.IsNullOrWhiteSpace(zipFile))
        {
            throw new ArgumentNullException("source");
        }

        if (string.IsNullOrWhiteSpace(directory))
        {
            throw new ArgumentNullException("destinationDirectoryName");
        }

        using (var archive = ZipFile.OpenRead(zipFile))
        {
            // Entry paths are resolved against this full path, ending in a separator, so that the
            // containment check below compares like with like and a sibling folder whose name
            // begins with the same text does not pass.
            string destinationDirectoryFullPath = Directory.CreateDirectory(directory).FullName.TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;

            foreach (var file in archive.Entries)
            {
                string completeFileName = Path.GetFullPath(Path.Combine(destinationDirectoryFullPath, file.FullName));

                // Entries whose names climb out with ".." or are rooted resolve outside the
                // destination and abort the whole extraction.
                if (!completeFileName.StartsWith(destinationDirectoryFullPath, StringComparison.OrdinalIgnoreCase))
                {
                    throw new IOException("Cannot extract file outside of destination directory");
                }

                // A full path ending in a separator has an empty file name, which marks a
                // directory entry.
                if (Path.GetFileName(completeFileName).Length == 0)
                {
                    // A directory
                    if (file.Length != 0)
                    {
                        throw new IOException("Directory name with data");
                    }

                    Directory.CreateDirectory(completeFileName);
                }
                else
                {
                    // A file
                    Directory.CreateDirectory(Path.GetDirectoryName(completeFileName));
                    // Without overwrite, an existing file makes this throw, leaving earlier
                    // entries already extracted.
                    file.ExtractToFile(completeFileName, overwriteExistingFiles);
                }
            }
        }
    }
    #endregion
}
