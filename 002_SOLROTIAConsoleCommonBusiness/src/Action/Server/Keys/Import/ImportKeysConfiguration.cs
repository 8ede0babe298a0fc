/*
 * Configuration for key import, typed with ImportKeysArguments.
 */
using SOLROTIA.Console.Common.Business.Argument;
using SOLROTIA.Console.Common.Business.Helper.Log;

namespace SOLROTIA.Console.Common.Business.Action.Server.Keys.Import
{
	public class ImportKeysConfiguration : SOLROTIAServerConfiguration<ImportKeysArguments>
	{
		public ImportKeysConfiguration(ImportKeysArguments arguments, ILogger logger) : base(arguments, logger)
		{
		}

		/// <summary>
		/// Callback that shows a message and returns whether to go on. The import validation only
		/// asks for confirmation when this is set.
		/// </summary>
		public Func<string, bool> Confirm { get; set; }
	}
}
