/*
 * Install step that writes the text form of the arguments to a passwords file, but only for a
 * basic installation or when SQL Express is installed. The path is built from the passwords path
 * argument and a file name derived from the web application name, and its folder is created first.
 * A failure at either stage is logged and fails the step.
 */
using SOLROTIA.Console.Common.Business.Helper;
using Daldevel.Utils;

namespace SOLROTIA.Console.Common.Business.Action.Server.Install.Steps.BasicInstallation
{
    internal class SavePasswordsFile : InstallStep
    {
        /// <summary>
        /// Set in DoRun before CreatePasswordsFile reads it, so those two calls must keep that
        /// order.
        /// </summary>
        private string? passwordsFilePath;

        public SavePasswordsFile(InstallConfiguration configuration, bool neverFails = false, TaskChainStep<InstallConfiguration>? rollbackStep = null) : base(configuration, neverFails, rollbackStep)
        {
        }

        protected override bool Run()
        {
            // && binds tighter than ||, so when both flags are false the step passes without
            // writing anything. When either flag is true, for example BasicInstallation alone,
            // DoRun decides the result.
            return Configuration.Arguments.BasicInstallation == false && Configuration.Arguments.InstallSqlExpress == false || DoRun();
        }

        private bool CreatePasswordsFile()
        {
            try
            {
                // WriteAllText replaces any existing file at this path.
                File.WriteAllText(passwordsFilePath, Configuration.Arguments.ToString());
                return true;
            }
            catch (Exception)
            {
                LogError($"Unable to write the passwords file : {passwordsFilePath}");
                return false;
            }
        }

        private bool DoRun()
        {
            LogInfo("Saving passwords file...");

            try
            {
                passwordsFilePath = FileHelper.BuildFilePath(Configuration.Arguments.PasswordsFilePath, BasicInstallHelper.GetPasswordFileName(Configuration.Arguments.WebApplicationName));
                FileUtils.EnsureDirectoryExists(Path.GetDirectoryName(passwordsFilePath));
            }
            catch (Exception)
            {
                // If BuildFilePath itself throws, the field still holds its earlier value, so on a
                // first run the logged path is empty.
                LogError($"Unable to find path: {passwordsFilePath}");
                return false;
            }

            if (!CreatePasswordsFile())
            {
                return false;
            }

            LogInfo($"File containing passwords saved to: {passwordsFilePath}");

            LogDone();

            return true;
        }
    }
}
