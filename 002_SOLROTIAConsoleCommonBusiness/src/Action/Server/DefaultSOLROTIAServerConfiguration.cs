/*
 * Server configuration bound to plain SOLROTIACommandArguments, adding nothing beyond passing
 * arguments and logger to the base.
 */
using SOLROTIA.Console.Common.Business.Argument;
using SOLROTIA.Console.Common.Business.Helper.Log;

namespace SOLROTIA.Console.Common.Business.Action.Server;

public class DefaultSOLROTIAServerConfiguration : SOLROTIAServerConfiguration<SOLROTIACommandArguments>
{
    public DefaultSOLROTIAServerConfiguration(SOLROTIACommandArguments arguments, ILogger logger) : base(arguments, logger)
    {
    }
}
