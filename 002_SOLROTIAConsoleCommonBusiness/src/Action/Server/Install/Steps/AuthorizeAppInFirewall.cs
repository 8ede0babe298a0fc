/*
 * Adds an inbound Windows Firewall rule that lets the installed server executable accept TCP
 * connections. It builds one New-NetFirewallRule PowerShell command and runs it in a runspace that
 * is disposed afterwards.
 */
using SOLROTIA.Console.Common.Business.Exceptions;
using SOLROTIA.Console.Common.Business.Helper.Powershell;
using System.Text;
using System.Text.RegularExpressions;

namespace SOLROTIA.Console.Common.Business.Action.Server.Install.Steps
{
	internal class AuthorizeAppInFirewall : InstallStep
	{
		public AuthorizeAppInFirewall(InstallConfiguration configuration, bool neverFails = false, TaskChainStep<InstallConfiguration> rollbackStep = null) : base(configuration, neverFails, rollbackStep)
		{ }

		protected override bool Run()
		{
			LogInfo("Authorizing Daldevel Server in Windows Firewall...");
			using (var psRunspace = new PowershellRunspace())
			{
				var psScript = new StringBuilder();
				// The rule's display name is the configured server name, and the program is the
				// executable under the installation path. Both sit inside single-quoted PowerShell
				// literals, so both are escaped.
				psScript.AppendLine($"New-NetFirewallRule -DisplayName '{EscapeSingleQuoted(Configuration.Arguments.SOLROTIAServerName)}' "
					+ $"-Direction Inbound -Protocol TCP -Program '{EscapeSingleQuoted($"{Configuration.InstallationPath}\\Daldevel.Server.exe")}' -Action Allow");
				return RunScript(psRunspace, psScript.ToString());
			}
		}

		/// <summary>
		/// Doubles each straight or typographic single quote, which PowerShell reads as one literal
		/// quote inside a single-quoted string: O'Brien becomes O''Brien. Null yields an empty
		/// string.
		/// </summary>
		private static string EscapeSingleQuoted(string value)
		{
			return value == null ? string.Empty : Regex.Replace(value, "['\u2018\u2019\u201A\u201B]", "$0$0");
		}

		private bool RunScript(PowershellRunspace psRunspace, string psScript)
		{
			try
			{
				// Loads the NetSecurity module before the script runs. Only
				// PowershellScriptFaillureException becomes a logged false result; any other
				// exception propagates.
				psRunspace.InitializeRunspace("NetSecurity");
				psRunspace.RunScript(psScript);
				LogDone();
				return true;
			}
			catch (PowershellScriptFaillureException e)
			{
				var sbError = new StringBuilder();
				sbError.AppendLine("Authorize Daldevel Server in firewall failed.");
				sbError.AppendLine($"Details: {e.Message}");
				LogError(sbError.ToString());
				return false;
			}
		}
	}
}
