using System.Threading.Tasks;
using SOLROTIA.Console.Common.Business;

namespace SOLROTIA.Console.UI.Business.Managers;

public static partial class UpdateManager
{
	private partial class UpdateContext
	{
		/// <summary>
		/// Records the offered version as skipped in the options.
		/// </summary>
		private void SkipVersion()
		{
			var options = OptionManager.Options;
			options.SkippedVersion = TargetVersion?.Version?.ToString();
			// Saved off the UI thread and waited for, so the save cannot wait on this thread.
			Task.Run(() => OptionManager.SaveOptions(options)).GetAwaiter().GetResult();
		}
	}
}
