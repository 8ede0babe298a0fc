using SOLROTIA.Cli.Parser;

namespace SOLROTIA.Console.CLI.Command
{
    /// <summary>
    /// Quiet and the zip path are carried alongside the shared installation path.
    /// </summary>
    class UpgradeArguments : SOLROTIACommandArguments
    {
        public bool Quiet { get; set; }
        public string UpgradeZipPath { get; set; }
    }
}
