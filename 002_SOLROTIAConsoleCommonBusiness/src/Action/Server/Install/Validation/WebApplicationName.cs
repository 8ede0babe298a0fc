/*
 * Validates the IIS target. It normalizes the application name and requires an existing site
 * unless installing at the root. For a site still to be created it checks the binding arguments,
 * and it asks before replacing an existing application, recording on the configuration whether one
 * exists.
 */
using SOLROTIA.Console.Common.Business.Helper.IIS;
using System;

namespace SOLROTIA.Console.Common.Business.Action.Server.Install.Validation
{
	internal class WebApplicationName : BaseValidation
	{
		private IISHelper IISHelper { get; } = new IISHelper();

		public WebApplicationName(InstallConfiguration configuration) : base(configuration) { }

		public override bool Validate()
		{
			NormalizeApplicationName();

			var appName = Arguments.WebApplicationName;
			var siteName = Arguments.WebsiteName ?? "Default Web Site";
			// A missing site can only be created with the application at the root, and then needs
			// valid binding arguments.
			if (!IISHelper.SiteExist(siteName))
			{
				if (appName != "/")
				{
					Logger.LogError("You cannot create a new website and a new web app at the same time. You have to manually create the website beforehand.");
					return false;
				}

				if (!ValidateBindingArguments()) { return false; }
			}

			var exist = IISHelper.ApplicationExist(siteName, appName);
			// Recorded before the confirmation, so it is set even when the user declines.
			Configuration.ExistingApplication = exist;
			if (exist && !Configuration.Confirm($"There is already a web application define at \"{siteName}{appName}\" in IIS. Do you want to replace it ?"))
			{
				return false;
			}

			return true;
		}

		/// <summary>
		/// Prefixes a slash when one is missing: app becomes /app, and null becomes / because null
		/// interpolates as empty.
		/// </summary>
		private void NormalizeApplicationName()
		{
			var originalAppName = Arguments.WebApplicationName;
			if (originalAppName == null || !Arguments.WebApplicationName.StartsWith("/"))
			{
				Arguments.WebApplicationName = $"/{originalAppName}";
			}
		}

		private bool ValidateBindingArguments()
		{
			var protocol = Configuration.WebsiteProtocol;
			// The protocol is matched without regard to case, and the port must be within 1 to
			// 65535.
			if (!protocol.Equals("http", StringComparison.OrdinalIgnoreCase) && !protocol.Equals("https", StringComparison.OrdinalIgnoreCase))
			{
				LogError("Unrecongnized protocol: " + protocol + ". Please choose between http or https.");
				return false;
			}

			var port = Configuration.WebsitePort;
			if (port < 1 || port > 65535)
			{
				LogError($"Invalid port number: {port}. Choose a port number between 1 and 65535");
				return false;
			}

			return true;
		}
	}
}
