/*
 * Checks that the gateway MSI path, when one is given, points to an existing file. A null or empty
 * path is accepted without any check. A bad path throws InvalidCommandArgumentException instead of
 * returning false.
 */
using System;
using System.IO;
using SOLROTIA.Console.Common.Business.Exceptions;

namespace SOLROTIA.Console.Common.Business.Action.DaldevelGateway.InstallDaldevelGatewaySideBySide.Steps;

using SOLROTIA.Console.Common.Business.Action.DaldevelGateway.InstallDaldevelGateway;

internal class ValidateSideBySideStep : InstallDaldevelGatewayStep
{
    public ValidateSideBySideStep(IInstallDaldevelGatewayConfiguration config) : base(config)
    {
    }

    protected override bool Run()
    {
        ValidateMsiFilePath();
        return true;
    }

    /// <summary>
    /// Any exception from File.Exists is swallowed, so an unreadable path ends in the same
    /// invalid-argument exception as a missing file.
    /// </summary>
    private void ValidateFileExists(string argumentName, string filePath)
    {
        try
        {
            if (File.Exists(filePath))
            {
                return;
            }
        }
        catch
        {
            // ignored
        }

        throw new InvalidCommandArgumentException(argumentName, $"{argumentName} doesn't exists: {filePath}");
    }

    private void ValidateMsiFilePath()
    {
        if (!String.IsNullOrEmpty(Configuration.GatewayMsiFilePath))
        {
            // The argument name comes from nameof, so the error reports it as
            // "GatewayMsiFilePath".
            ValidateFileExists(nameof(Configuration.GatewayMsiFilePath), Configuration.GatewayMsiFilePath);
        }
    }
}
