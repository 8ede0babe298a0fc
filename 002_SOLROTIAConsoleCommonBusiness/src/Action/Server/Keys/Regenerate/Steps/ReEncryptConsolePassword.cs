/*
 * Moves the console password from the current encryption configuration to the new one: it reads
 * the password with the old configuration and writes it back with the new one.
 */
using System;
using Daldevel.Cryptography;
using SOLROTIA.Console.Common.Business.Action.Server.Keys.Regenerate;

namespace SOLROTIA.Console.Common.Business.Action.Server.Keys.Regenerate.Steps;

public class ReEncryptConsolePassword : TaskChainStep<RegenerateKeysConfiguration>
{
    public ReEncryptConsolePassword(RegenerateKeysConfiguration configuration, TaskChainStep<RegenerateKeysConfiguration>? rollbackStep = null)
        : base(configuration, false, rollbackStep) { }

    protected override bool Run()
    {
        LogInfo("ReEncrypting Console Password...");

        // The password has to be read with CurrentEncryptionConfig before
        // SetSOLROTIAConsolePassword stores it under NewEncryptionConfig. Any exception from
        // either call is not caught here.
        var consolePassword = Configuration.DatabaseAdapter.GetSOLROTIAConsolePassword(Configuration.CurrentEncryptionConfig);
        Configuration.DatabaseAdapter.SetSOLROTIAConsolePassword(consolePassword, Configuration.NewEncryptionConfig);
        return true;
    }
}
