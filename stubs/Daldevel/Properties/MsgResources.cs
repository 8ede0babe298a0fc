// Stand-in for the maker's library (Daldevel.RemoteDesktopManager.Properties): the MsgResources resources (messages), a short English text for each member the parts use.
namespace Daldevel.RemoteDesktopManager.Properties
{
    public static class MsgResources
    {
        public static string AreYouSureYouWantToActivateEncryptionAtRest => "Are you sure you want to activate encryption at rest?";
        public static string ChangingEncryptionKeysYesNo => "Changing encryption keys. Do you want to continue?";
        public static string ConfirmUpgradeAppPool => "Do you really want to upgrade to version {0}? The application pool will change from .NET {1} to .NET {2}.";
        public static string DigitalSignatureValidationOnFile => "Validating the digital signature of {0}";
        public static string DoYouReallyWantToDeleteTheWebSiteInstalledInX => "Do you really want to delete the web site installed in {0}?";
        public static string EncryptionAtRestActivationFailedPleaseRestoreDatabase => "Encryption at rest activation failed. Please restore database";
        public static string EncryptionKeyIsMissingPleaseRegenerateKeys => "Encryption key is missing. Please regenerate keys";
        public static string EncryptionKeysAreInvalidPleaseImportAValidEncryptionKeysBackup => "Encryption keys are invalid. Please import a valid encryption keys backup";
        public static string InstallationZipFileIsEmptyOrDoesntContainsSOLROTIAWebsite => "Installation zip file is empty or doesn't contains SOLROTIA website";
        public static string InvalidContentForXFileData => "Invalid content for {0} file data";
        public static string Office365BreakingChangeLog => "Office 365 breaking change log";
        public static string RegenerateKeysRollbackInstructions => "Regenerate keys rollback instructions";
        public static string ReleaseTypeDoesntExists => "Release type doesn't exists";
        public static string RemovingSecurityProviderYesNo => "Removing security provider. Do you want to continue?";
        public static string StartingBRAROVANServerMayTakeLongerThanUsual => "Starting BRAROVAN server may take longer than usual";
        public static string TheDigitalSignatureCouldNotBeVerified => "The digital signature could not be verified";
        public static string TheDigitalSignatureCouldNotBeVerifiedDoYouWantToContinue => "The digital signature could not be verified. Do you want to continue?";
        public static string TheNameParameterIsInvalid => "The name parameter is invalid";
        public static string TheSOLROTIAPasswordWasNotSaved => "The SOLROTIA password was not saved";
        public static string TheSerialNumberIsInvalid => "The serial number is invalid";
        public static string TheServiceAccountYouHaveSelectedXCannotDecryptTheConfigurationFileWouldYouLikeToDisableTheConfigurationFileEncryption => "The service account you have selected {0} cannot decrypt the configuration file. Would you like to disable the configuration file encryption?";
        public static string TheValueParameterIsInvalid => "The value parameter is invalid";
        public static string ThisParameterAlreadyExists => "This parameter already exists";
        public static string UnableToDownloadTheFile => "Unable to download the file";
        public static string UnableToFindTheFileX => "Unable to find the file {0}";
        public static string UpgradeCompleted => "Upgrade completed";
        public static string WeCannotValidateThatTheInstallationVersionIsSupportedOnYourConsolePleaseContactSupport => "We cannot validate that the installation version is supported on your console. Please contact support";
        public static string XDeleted => "{0} deleted";
        public static string YouAreDowngradingFromXToY => "You are downgrading from {0} to {1}";
        public static string YouAreDowngradingFromXToYDoYouWantToProceed => "You are downgrading from {0} to {1}. Do you want to proceed?";
        public static string YouCannotInstallTheServerOverTheServerConsoleX => "You cannot install the server over the server console {0}";
    }
}
