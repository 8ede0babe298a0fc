/*
 * Groups user names and passwords for the management tools, scheduler and web application. Clone
 * returns a shallow copy, and since every property is a string, setting values on the copy leaves
 * the original unchanged.
 */
namespace SOLROTIA.Console.UI.Business.Models
{
	public class CredentialsAdvanced
	{
		public string ManagementToolsPassword { get; set; }

		public string ManagementToolsUsername { get; set; }

		public string SchedulerPassword { get; set; }

		public string SchedulerRunnerUsername { get; set; }

		public string SchedulerUsername { get; set; }

		public string WebApplicationPassword { get; set; }

		public string WebApplicationRunnerUsername { get; set; }

		public string WebApplicationUsername { get; set; }

		public CredentialsAdvanced Clone()
		{
			return (CredentialsAdvanced)MemberwiseClone();
		}
	}
}
