/*
 * Builds a least-permissions script for the scheduler runner user and hands it out through a
 * three-step chain: a log message, a step that generates the script, and ExportScript, which
 * passes GeneratedScript to the configured callback.
 */
using System.Collections.Generic;
using System.Linq;
using SOLROTIA.Console.Common.Business.Action.Server.Database.LeastPermissions.GenerateScript.Steps;
using SOLROTIA.Console.Common.Business.Action.Steps;
using SOLROTIA.Console.Common.Business.Database;
namespace SOLROTIA.Console.Common.Business.Action.Server.Database.LeastPermissions.GenerateScript
{
	public class GenerateSchedulerLeastPermissionsScriptAction : BaseAction<GenerateSchedulerLeastPermissionsScriptConfiguration>
	{
		public GenerateSchedulerLeastPermissionsScriptAction(GenerateSchedulerLeastPermissionsScriptConfiguration configuration)
			: base(configuration) { }
		protected override BaseTaskChainStep[] CreateSteps(GenerateSchedulerLeastPermissionsScriptConfiguration configuration)
		{
			// ExportScript reads GeneratedScript from the same configuration object the generator
			// receives, so it is placed after the generation step.
			var steps = new List<BaseTaskChainStep>(new BaseTaskChainStep[]
			{
				new Message(configuration, "Generating Least Permissions Script for Scheduler Runner User..."),
				new GenerateSchedulerLeastPermissionsScript(configuration),
				new ExportScript(configuration),
			});
			return steps.ToArray();
		}
	}
}
