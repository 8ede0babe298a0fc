/*
 * Fails when App_Data under the install path is not writable, or when the recovery kit is saved
 * locally and its target folder is not writable.
 */
using System;
using System.IO;
using SOLROTIA.Console.Common.Business.Helper;

namespace SOLROTIA.Console.Common.Business.Action.Server.Install.Validation
{
    internal class CheckWritePermission : BaseValidation
    {
        public CheckWritePermission(InstallConfiguration configuration) : base(configuration)
        {
        }

        public override bool Validate()
        {
            var installHelper = new InstallationHelper();
            // The probe targets the App_Data subfolder, while the error message names the
            // installation root.
            var appDataPath = Path.Combine(Arguments.GetSolrotiaFullPath(), InstallConfiguration.AppDataFolder);
            if (!installHelper.CheckWritePermission(appDataPath))
            {
                LogError($"Ensure that you have write permission to the folder '{Arguments.GetSolrotiaFullPath()}'");
                return false;
            }

            // Only the Local save location checks the kit path. None, any other location, and an
            // unparseable setting (which resolves to None) skip this check.
            if (Configuration.RecoveryKitSaveLocation == RecoveryKitSaveLocation.Local && !installHelper.CheckWritePermission(Arguments.CreateRecoveryKitPath))
            {
                LogError($"Ensure that you have write permission to the folder '{Arguments.CreateRecoveryKitPath}'");
                return false;
            }

            return true;
        }
    }
}
