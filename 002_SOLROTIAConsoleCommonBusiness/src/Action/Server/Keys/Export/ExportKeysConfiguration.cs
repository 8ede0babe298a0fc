/*
 * Configuration for key export, typed with ExportKeysArguments. It passes the arguments and the
 * logger to the server configuration base and adds no members of its own.
 */
using SOLROTIA.Console.Common.Business.Argument;
using SOLROTIA.Console.Common.Business.Helper.Log;

namespace SOLROTIA.Console.Common.Business.Action.Server.Keys.Export
{
	public class ExportKeysConfiguration : SOLROTIAServerConfiguration<ExportKeysArguments>
	{
		public ExportKeysConfiguration(ExportKeysArguments arguments, ILogger logger) : base(arguments, logger)
		{
		}
	}
}
