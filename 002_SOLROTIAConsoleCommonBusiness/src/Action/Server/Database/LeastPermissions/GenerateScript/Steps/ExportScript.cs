/*
 * Final chain step that passes the configuration's GeneratedScript to the optional
 * GenerateScriptCallBack; when no callback is set, nothing is exported, yet the step still returns
 * true.
 */
namespace SOLROTIA.Console.Common.Business.Action.Server.Database.LeastPermissions.GenerateScript.Steps
{
	internal class ExportScript : TaskChainStep<IExportScriptConfiguration>
	{
		public ExportScript(IExportScriptConfiguration configuration, bool neverFails = false, TaskChainStep<IExportScriptConfiguration> rollbackStep = null) : base(configuration, neverFails, rollbackStep)
		{ }

		protected override bool Run()
		{
			Configuration.GenerateScriptCallBack?.Invoke(Configuration.GeneratedScript);
			return true;
		}
	}
}
