using System.Collections.Generic;

namespace SOLROTIA.SupportPackage.Models
{
    /// <summary>
    /// What one provider adds to the package: text sections (written as .txt files under the
    /// provider's folder), files given as bytes, and files copied from disk. Keys of Files and
    /// FilesToCopy are paths inside the package.
    /// </summary>
    public class SupportPackageResult
    {
        private SupportPackageResult(string providerId, bool success, string errorMessage)
        {
            ProviderId = providerId;
            Success = success;
            ErrorMessage = errorMessage;
        }

        public string ErrorMessage { get; }

        public Dictionary<string, byte[]> Files { get; } = new Dictionary<string, byte[]>();

        /// <summary>
        /// Package path to source path.
        /// </summary>
        public Dictionary<string, string> FilesToCopy { get; } = new Dictionary<string, string>();

        public string ProviderId { get; }

        public bool Success { get; }

        public Dictionary<string, string> TextSections { get; } = new Dictionary<string, string>();

        public static SupportPackageResult CreateFailure(string providerId, string errorMessage)
        {
            return new SupportPackageResult(providerId, false, errorMessage);
        }

        public static SupportPackageResult CreateSuccess(string providerId)
        {
            return new SupportPackageResult(providerId, true, null);
        }
    }
}
