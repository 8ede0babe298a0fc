/*
 * Builds the "server" command set. The install command depends on the instance type. Every other
 * server command, including the nested keys and database sets, is added whatever the type.
 */
using System;
using SOLROTIA.Cli.Parser;
using SOLROTIA.Console.CLI.Command.RecoveryKit;
using SOLROTIA.Console.CLI.Command.Server.Database;
using SOLROTIA.Console.CLI.Command.Server.Keys;
using SOLROTIA.Console.CLI.Command.Server.RecoveryKit;
using SOLROTIA.Console.Common.Business.Instance.Enums;

namespace SOLROTIA.Console.CLI.Command.Server
{
    internal class ServerCommandSet : BaseSOLROTIACommandSet
    {
        public ServerCommandSet(InstanceType instanceType)
            : base("server")
        {
            // IIS gets InstallCommand and Kestrel gets KestrelInstallCommand. Any other value
            // throws ArgumentOutOfRangeException from the constructor, so no command set is built.
            switch (instanceType)
            {
                case InstanceType.IIS:
                    Add(new InstallCommand());
                    break;
                case InstanceType.Kestrel:
                    Add(new KestrelInstallCommand());
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }

            Add(new UpgradeCommand());
            Add(new UninstallCommand());
            Add(new InstanceCommand());
            Add(new GoOnlineCommand());
            Add(new GoOfflineCommand());
            Add(new StartAppPoolCommand());
            Add(new StopAppPoolCommand());
            // Nested sets add a further command level below "server", for example the keys
            // subcommands.
            Add(new KeysCommandSet());
            Add(new DatabaseCommandSet());
            Add(new GenerateRecoveryKitCommand());

            Add(new DownloadRecoveryKitCommand());

            Add(new BasicInstallCommand());
        }
    }
}
