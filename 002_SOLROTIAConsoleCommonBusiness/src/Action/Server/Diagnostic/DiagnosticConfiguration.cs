/*
 * Configuration for the diagnostic action. It resolves the save path once, on first read, and
 * exposes an optional confirmation callback. Quiet is fixed to false.
 */
using SOLROTIA.Console.Common.Business.Action.Steps.Confirm;
using SOLROTIA.Console.Common.Business.Argument;
using SOLROTIA.Console.Common.Business.Helper.Log;
using System.IO;

namespace SOLROTIA.Console.Common.Business.Action.Server.Diagnostic
{
    public class DiagnosticConfiguration : SOLROTIAServerConfiguration<ServerDiagnosticArguments>, IConfirmActionConfiguration
    {
        /// <summary>
        /// An empty or blank argument resolves to the current directory. Otherwise Path.GetFullPath
        /// turns a relative path into an absolute one against the current directory at the time of
        /// the first read.
        /// </summary>
        private readonly Lazy<string> savePath;

        public DiagnosticConfiguration(ServerDiagnosticArguments arguments, ILogger logger) : base(arguments, logger)
        {
            savePath = new Lazy<string>(() => string.IsNullOrWhiteSpace(Arguments.SavePath) ? Directory.GetCurrentDirectory() : Path.GetFullPath(Arguments.SavePath));
        }

        public Func<string, bool>? Confirm { get; set; } = null;

        public bool Quiet => false;

        public string SavePath => savePath.Value;
    }
}
