/*
 * Root command set for the console CLI. It groups the server, scheduler, config, gateway and
 * security provider command sets with the version command and the JSON response-file source. Only
 * the server set receives the instance type that Program picked.
 */
using System;
using SOLROTIA.Cli.Parser;
using SOLROTIA.Console.CLI.Command.Config;
using SOLROTIA.Console.CLI.Command.DaldevelGateway;
using SOLROTIA.Console.CLI.Command.Scheduler;
using SOLROTIA.Console.CLI.Command.SecurityProvider;
using SOLROTIA.Console.CLI.Command.Server;
using SOLROTIA.Console.Common.Business.Instance.Enums;

namespace SOLROTIA.Console.CLI.Command
{
    internal class SOLROTIACommandSet : CommandSet
    {
        public SOLROTIACommandSet(InstanceType instanceType) : base("SOLROTIA.Console.CLI")
        {
            Add(new ServerCommandSet(instanceType));
            Add(new SchedulerCommandSet());
            Add(new ConfigCommandSet());
            Add(new DaldevelGatewayCommandSet());
            Add(new SecurityProviderCommandSet());
            Add(new VersionCommand());
            Add(new JsonResponseFileSource());
        }
    }
}
