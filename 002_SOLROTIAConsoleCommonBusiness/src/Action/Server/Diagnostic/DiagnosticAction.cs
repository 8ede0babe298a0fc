/*
 * Builds a support package file for the server. It first asks before replacing an existing file,
 * then resolves the target path and creates its folder. Next it registers every provider from the
 * registry on a builder and waits for the builder's async generation to finish. A false result and
 * an exception are both logged and returned as false.
 */
using SOLROTIA.Console.Common.Business.Argument;
using SOLROTIA.Console.Common.Business.SupportPackage;
using Daldevel.Utils;
using System.IO;

namespace SOLROTIA.Console.Common.Business.Action.Server.Diagnostic
{
    public class DiagnosticAction : IConsoleAction
    {
        private readonly DiagnosticConfiguration configuration;

        public DiagnosticAction(DiagnosticConfiguration configuration)
        {
            this.configuration = configuration;
        }

        public bool Execute()
        {
            // A declined overwrite stops the action before any folder or file is created.
            if (ValidateFilePath() == false)
            {
                return false;
            }

            var filePath = GetFilePath();
            // The target folder must exist before the builder writes the package into it.
            FileUtils.EnsureDirectoryExists(Path.GetDirectoryName(filePath));

            try
            {
                var context = SupportPackageContext.FromDiagnosticConfiguration(configuration);
                var builder = new SupportPackageBuilder(context);
                
                foreach (var registration in ProviderRegistry.GetAllProviders())
                {
                    builder.RegisterProvider(registration.Provider);
                }
                
                // Run off the caller's synchronization context: the desktop program runs actions
                // on its UI thread, where waiting here for continuations posted back to it hangs.
                var success = Task.Run(() => builder.GenerateAsync(filePath)).GetAwaiter().GetResult();
                
                if (!success)
                {
                    // The logger may be null, so each logging call here is null-conditional.
                    configuration.Logger?.LogError("Failed to generate support package.");
                }
                
                return success;
            }
            catch(Exception exception)
            {
                configuration.Logger?.LogError(exception);
                return false;
            }
        }

        private string GetFilePath()
        {
            // A path without an extension is treated as a folder. For example, "C:\out" gets the
            // default file name appended, while "C:\out\pkg.zip" is used as given.
            if (Path.HasExtension(configuration.SavePath) == false)
            {
                return Path.Combine(configuration.SavePath, ServerDiagnosticArguments.GetDefaultFileName());
            }

            return configuration.SavePath;
        }

        private bool ValidateFilePath()
        {
            // Only a declined prompt stops the action; with no Confirm callback an existing file
            // is replaced without asking. The check uses SavePath itself, so when SavePath names a
            // folder no prompt appears.
            if (File.Exists(configuration.SavePath) && configuration.Quiet == false && configuration.Confirm != null && !configuration.Confirm.Invoke($"{configuration.SavePath} already exists do you want to replace it?"))
            {
                return false;
            }

            return true;
        }
    }
}
