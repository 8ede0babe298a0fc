/*
 * Maps a parsed CLICommand tag and its argument object to the command class that handles that tag.
 * The caller can then ask the command for a console action. One switch expression does all the
 * work, and only the matching arm is evaluated, so only that arm's cast and constructor run. The
 * factory keeps no state and creates a new command on every call.
 */
using System;
using SOLROTIA.Console.Common.Business.Argument;
using SOLROTIA.Console.Common.Business.Argument.DaldevelGateway;
using SOLROTIA.Console.UI.Enums;

namespace SOLROTIA.Console.UI.Models;

/// <summary>
/// Some tags that command classes in this document pass to their base have no arm here, such as
/// DaldevelGatewayUninstall and DaldevelGatewayUpdate. They fall to the discard, so Get returns
/// null for them. The ServerGoOnline, ServerGoOffline, SchedulerStart, SchedulerStop,
/// SchedulerUnInstall, ServerStartAppPool and ServerStopAppPool arms pass arguments uncast. For
/// example, Get(CLICommand.ServerInstall, args) with args not an InstallArguments gives a
/// ServerInstallCommand whose arguments are null, and nothing here reports the mismatch. NA throws
/// a plain System.Exception, so a catch for a narrower exception type will not see it. Arm order
/// does not matter, because each arm matches one distinct enum value.
/// </summary>
public static class ConsoleCommandFactory {
    /// <summary>
    /// NA throws, and any tag without a case returns null, so callers must handle a null result.
    /// Each "as" cast yields null arguments when the runtime type does not match, rather than
    /// throwing here. Some commands take the base SOLROTIACommandArguments directly, with no cast.
    /// SchedulerInstallStandalone, SchedulerUninstallStandalone, SchedulerStartStandalone,
    /// SchedulerStopStandalone and SchedulerUpdateStandalone all share
    /// InstallSchedulerStandaloneArguments. DaldevelGatewayInstall and DaldevelGatewayEdit share
    /// InstallDaldevelGatewayArguments. Adding a CLICommand value requires a case here, or Get
    /// returns null for it.
    /// </summary>
    public static IConsoleCommand Get( CLICommand command, SOLROTIACommandArguments arguments )
        => command switch {
            CLICommand.NA => throw new Exception( "Cannot Create Unkown command" ),
            CLICommand.ServerInstall => new ServerInstallCommand( arguments as InstallArguments ),
            CLICommand.ServerUpdate => new ServerUpgradeCommand( arguments as UpgradeArguments ),
            CLICommand.ServerListInstance => new ServerListCommand( arguments as InstanceArguments ),
            CLICommand.ServerInstance => new ServerInstanceCommand( arguments as InstanceArguments ),
            CLICommand.ServerEditInstance => new ServerInstanceEditCommand( arguments as InstanceArguments ),
            CLICommand.ServerUnInstall => new ServerUninstallCommand( arguments as UninstallServerArguments ),
            CLICommand.ServerGoOnline => new ServerGoOnlineCommand( arguments ),
            CLICommand.ServerGoOffline => new ServerGoOfflineCommand( arguments ),
            CLICommand.ServerKeysImport => new ServerKeysImportCommand( arguments as ImportKeysArguments ),
            CLICommand.ServerKeysExport => new ServerKeysExportCommand( arguments as ExportKeysArguments ),
            CLICommand.ServerKeysRegenerate => new ServerKeysRegenerateCommand( arguments as RegenerateKeysArguments ),
            CLICommand.SchedulerInstall => new SchedulerInstallCommand( arguments as InstallSchedulerArguments ),
            CLICommand.SchedulerStart => new SchedulerStartCommand( arguments ),
            CLICommand.SchedulerStop => new SchedulerStopCommand( arguments ),
            CLICommand.SchedulerUnInstall => new SchedulerUnInstallCommand( arguments ),
            CLICommand.DaldevelGatewayInstall => new DaldevelGatewayInstallCommand( arguments as InstallDaldevelGatewayArguments ),
            CLICommand.ConfigSetPassword => new ConfigurePasswordCommand( arguments as PasswordCommandArguments ),
            CLICommand.DaldevelGatewayEdit => new DaldevelGatewayEditCommand( arguments as InstallDaldevelGatewayArguments ),
            CLICommand.DaldevelGatewayInstallSideBySide => new DaldevelGatewayInstallSideBySideCommand( arguments as InstallDaldevelGatewaySideBySideArguments ),
            CLICommand.ServerStartAppPool => new ServerStartAppPoolCommand( arguments ),
            CLICommand.ServerStopAppPool => new ServerStopAppPoolCommand( arguments ),
            CLICommand.SchedulerInstallStandalone => new SchedulerInstallStandaloneCommand( arguments as InstallSchedulerStandaloneArguments ),
            CLICommand.SchedulerUninstallStandalone => new SchedulerUninstallStandaloneCommand( arguments as InstallSchedulerStandaloneArguments ),
            CLICommand.SchedulerStartStandalone => new SchedulerStartStandaloneCommand( arguments as InstallSchedulerStandaloneArguments ),
            CLICommand.SchedulerStopStandalone => new SchedulerStopStandaloneCommand( arguments as InstallSchedulerStandaloneArguments ),
            CLICommand.SchedulerUpdateStandalone => new SchedulerUpdateStandaloneCommand( arguments as InstallSchedulerStandaloneArguments ),
            CLICommand.GenerateRecoveryKit => new GenerateRecoveryKitCommand( arguments as GenerateRecoveryKitArguments ),
            CLICommand.ServerInstallBasic => new ServerInstallBasicCommand( arguments as BasicInstallArguments ),
            CLICommand.DownloadRecoveryKit => new DownloadRecoveryKitCommand( arguments as DownloadRecoveryKitArguments ),
            CLICommand.RecordingInstall => new RecordingInstallCommand( arguments as InstallRecordingServerArguments ),
            CLICommand.RecordingUpdate => new RecordingUpdateCommand( arguments as UpdateRecordingServerArguments ),
            CLICommand.RecordingUninstall => new RecordingUninstallCommand( arguments as UninstallRecordingServerArguments ),
            _ => null,
        };
}
