/*
 * Maps the basic install command to an InstallAction. Its pre-install checks report failures,
 * warnings and information through the given logger's error, warning and info methods.
 */
using SOLROTIA.Console.Common.Business.Action;
using SOLROTIA.Console.Common.Business.Action.Server.Install;
using SOLROTIA.Console.Common.Business.Argument;
using SOLROTIA.Console.Common.Business.Helper.Log;
using SOLROTIA.Console.Common.Business.PreInstallCheck;
using SOLROTIA.Console.Common.Business.Services;
using SOLROTIA.Console.UI.Enums;
using Microsoft.Extensions.Configuration;
using System;

namespace SOLROTIA.Console.UI.Models;

public class ServerInstallBasicCommand : BaseCliCommand<BasicInstallArguments>
{
    public ServerInstallBasicCommand(BasicInstallArguments arguments = null)
         : base(CLICommand.ServerInstallBasic, arguments)
    {
    }

    public override IConsoleAction ToConsoleAction(ILogger logger)
    {
        // Arguments are cast to InstallArguments for the shared install configuration.
        return new InstallAction(
            new InstallConfiguration((InstallArguments)Arguments, logger)
            {
                PreInstallCheckContext = new PreInstallCheckContext
                {
                    ShowCheckFailed = logger.LogError,
                    ShowWarning = logger.LogWarning,
                    ShowInformation = logger.LogInfo,
                    CurrentInstanceInformation = null
                }
            });
    }
}
