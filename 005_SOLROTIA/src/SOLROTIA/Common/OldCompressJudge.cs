/*
 * Decides from length and extension whether a file is worth compressing.
 */
using System.Linq;

namespace SOLROTIA.Common
{
    public class OldCompressJudge
    {
        private const long OneGB = 1073741824;
        private const long FourGB = 4294967296;

        private static string[] DoNotCompress = new string[]
        {
            ".pdf", ".zip", ".jpeg", ".jpg", ".mp3", ".mpeg", ".mpg", ".avi", ".mov", ".mp4", ".wmv", ".m4a"
        };

        public static bool ShouldCompress(long length, string extension)
        {
            // Both bounds are exclusive, so 1024 bytes is refused and 1025 accepted; the extension
            // must include its dot and is matched case-sensitively.
            return length < FourGB && length > 1024 && !DoNotCompress.Contains(extension);
        }
    }
}
