/*
 * Fails when a Windows service already exists whose name is the fixed Kestrel prefix followed by
 * this server name in parentheses.
 */
using System.Linq;
using System.ServiceProcess;

namespace SOLROTIA.Console.Common.Business.Action.Server.Install.Validation
{
	internal class InstanceName : BaseValidation
	{
		public InstanceName(InstallConfiguration configuration) : base(configuration) { }

		public override bool Validate()
		{
			// The prefix only narrows the list. A clash needs an exact, case-sensitive name match.
			var service = ServiceController.GetServices()
					.Where(service => service.ServiceName.StartsWith("Daldevel_Server_Kestrel"))
					.FirstOrDefault(service => service.ServiceName == $"Daldevel_Server_Kestrel ({Arguments.SOLROTIAServerName})");
			if (service != null) { LogError("Server name already exists. Please choose another name."); }
			return service == null;
		}
	}
}
