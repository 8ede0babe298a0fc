/*
 * Checks whether a folder can be written to and whether a zip is signed by one of a fixed set of
 * certificates.
 */
using Daldevel.Authenticode;

namespace SOLROTIA.Console.Common.Business.Helper;

public class InstallationHelper
{
    /// <summary>
    /// Signer certificate thumbprints that CheckZipCertificate accepts, matched ignoring case.
    /// </summary>
    private static readonly string[] thumbprints =
        [
            "3f5202a9432d54293bdfe6f7e46adb0a6f8b3ba6",
            "8db5a43bb8afe4d2ffb92da9007d8997a4cc4e13",
            "50f753333811ff11f1920274afde3ffd4468b210",
        ];

    /// <summary>
    /// A path with an extension is treated as a file, and its folder is tested. A missing folder is
    /// created. A test.txt is then written and deleted there. Any exception gives false.
    /// </summary>
    public bool CheckWritePermission(string physicalPath)
    {
        try
        {
            // Always work with a folder: if a file path was given, use its containing directory.
            physicalPath = Path.HasExtension(physicalPath)
                ? (Path.GetDirectoryName(physicalPath) ?? string.Empty)
                : physicalPath;

            if (!Directory.Exists(physicalPath))
            {
                Directory.CreateDirectory(physicalPath);
            }

            var testFile = Path.Combine(physicalPath, "test.txt");
            File.CreateText(testFile).Close();

            File.Delete(testFile);
            return true;
        }
        catch (Exception)
        {
            return false;
        }
    }

    public bool CheckZipCertificate(string zipPath)
    {
        try
        {
            var signature = SignatureHelper.GetSignatureEx(zipPath);

            // An unsigned file gives a null thumbprint, which matches no entry, so the result is
            // false.
            return thumbprints.Contains(signature?.SignerCertificate.Thumbprint, StringComparer.InvariantCultureIgnoreCase);
        }
        catch
        {
            return false;
        }
    }
}
