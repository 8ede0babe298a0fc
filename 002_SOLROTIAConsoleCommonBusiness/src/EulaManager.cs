/*
 * Opens the end-user license agreement in the system's default handler. "fr-CA" and "de-DE",
 * matched without regard to case, each pick their own link. Any other value, null included, falls
 * back to the English link.
 */
using System.Diagnostics;

namespace SOLROTIA.Console.Common.Business
{
    public static class EulaManager 
    {
        private static readonly string EulaEnglish = "https://redirection.contoso.example/eula-en";

        private static readonly string EulaFrench = "https://redirection.contoso.example/eula-fr";

        private static readonly string EulaGerman = "https://redirection.contoso.example/eula-de";

        public static void OpenEulaLink(string language)
        {
            var url = language switch
            {
                _ when language?.Equals("fr-CA", System.StringComparison.OrdinalIgnoreCase) == true => EulaFrench,
                _ when language?.Equals("de-DE", System.StringComparison.OrdinalIgnoreCase) == true => EulaGerman,
                _ => EulaEnglish,
            };

            // UseShellExecute lets the shell open the link with the default browser; without it
            // Process.Start would try to run the link as an executable and fail.
            Process.Start(new ProcessStartInfo(url) { UseShellExecute = true });
        }
    }
}
