/*
 * Reads the database version through the configured adapter and passes it to the optional
 * callback; a null configuration is rejected at construction, and Execute returns true.
 */
using System;
namespace SOLROTIA.Console.Common.Business.Action.Server.Database.GetVersion
{
	public class GetVersionAction : IConsoleAction
	{
		public GetVersionAction(GetVersionConfiguration configuration)
		{
			Configuration = configuration ?? throw new ArgumentNullException(nameof(configuration));
		}
		GetVersionConfiguration Configuration { get; }
		public bool Execute()
		{
			Configuration.GetVersionCallBack?.Invoke(Configuration.ActionDatabaseAdapter.GetVersion());
			return true;
		}
	}
}
