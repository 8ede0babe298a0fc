/*
 * Imports encryption keys from a file into the installation folder. This happens only when the
 * existing database already has app settings and the run is not a SQL migration.
 */
using SOLROTIA.Common.Business.Service;
using SOLROTIA.Common.Manager;
using SOLROTIA.Console.Common.Business.Action.Server.Database;
using SOLROTIA.Console.Common.Business.Exceptions;
using SOLROTIA.Console.Common.Business.Helper;
using System;

namespace SOLROTIA.Console.Common.Business.Action.Server.Install.Steps;

internal class ImportEncryptionKey : InstallStep
{
    public ImportEncryptionKey(InstallConfiguration configuration) : base(configuration, true)
    {
    }

    protected override bool Run()
    {
        if (!Configuration.ExistingDatabaseHasAppSettings || Configuration.Arguments.IsSqlMigration)
        {
            return true;
        }

        LogInfo("Importing Encryption Keys...");
        IEncryptionProviderConfig encProv = EncryptionConfigManager.ImportKeysFromFile(Configuration.Arguments.GetSolrotiaFullPath(), Configuration.Arguments.ImportedEncryptionKeysPath, Configuration.Arguments.ImportedEncryptionKeysPassword, EncryptionConfigSecureModeHelper.DefaultMode);

        // A null provider is reported as a wrong password, and the step throws rather than
        // returning false, so the failure leaves as an exception.
        if (encProv == null)
        {
            throw new SolrotiaException("Unable to import key. Invalid password.");
        }
        LogDone();
        return true;
    }
}
