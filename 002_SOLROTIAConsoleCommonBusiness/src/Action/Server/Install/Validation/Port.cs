/*
 * Checks that the Kestrel listener port is free. A port counts as taken when an active TCP
 * listener uses it or, when IIS is installed, when any IIS site binding uses it.
 */
using SOLROTIA.Console.Common.Business.Helper;
using System;
using System.Net.NetworkInformation;

namespace SOLROTIA.Console.Common.Business.Action.Server.Install.Validation
{
	internal class Port : BaseValidation
	{
		public Port(InstallConfiguration configuration) : base(configuration)
		{ }

		public override bool Validate()
		{
			// Relies on Configuration being a KestrelInstallConfiguration; the as cast gives null
			// for any other type.
			var url = (Configuration as KestrelInstallConfiguration).KestrelHttpListenerUri;
			return ValidatePortBinding(url);
		}

		private bool IsIISUsePort(int port)
		{
			var serverManager = new Microsoft.Web.Administration.ServerManager();

			var sitesCollection = serverManager.Sites;
			var PortUsedByIIS = false;

			foreach (var site in sitesCollection)
			{
				foreach (var binding in site.Bindings)
				{
					// The break leaves only the bindings loop. Remaining sites are still scanned
					// but cannot change the result.
					if (port == binding.EndPoint?.Port)
					{
						PortUsedByIIS = true;
						break;
					}
				}
			}
			serverManager.Dispose();
			return PortUsedByIIS;
		}

		private bool PortInUse(int port)
		{
			var PortInUse = false;
			var networkListeners = IPGlobalProperties.GetIPGlobalProperties().GetActiveTcpListeners();

			foreach (var listener in networkListeners)
			{
				if (listener.Port == port)
				{
					PortInUse = true;
					break;
				}
			}
			return PortInUse;
		}

		private bool ValidatePortBinding(string Url)
		{
			var uri = new Uri(Url);
			var port = uri.Port;

			// When the URI reports no port, falls back to 80 for http and 443 for any other
			// scheme.
			if (port < 0)
			{
				port = uri.Scheme == Uri.UriSchemeHttp ? 80 : 443;
			}

			var portInUse = PortInUse(port);
			// IIS is only queried when no listener was found. An IIS binding still counts even if
			// nothing is listening on it.
			if ((!portInUse && EnvironnementHelper.IsIISInstalled() && IsIISUsePort(port)) || portInUse)
			{
				LogError($"The port {port} is already used by another application.");
				return false;
			}

			return true;
		}
	}
}
