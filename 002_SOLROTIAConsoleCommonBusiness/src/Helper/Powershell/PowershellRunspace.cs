using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.IO;
using System.Management.Automation;
using System.Text;
using SOLROTIA.Console.Common.Business.Exceptions;

namespace SOLROTIA.Console.Common.Business.Helper.Powershell;

/// <summary>
/// Runs PowerShell scripts with the modules they need. The scripts run in a PowerShell process
/// (pwsh, or Windows PowerShell), since an in-process runspace needs the PowerShell engine, which
/// only PowerShell itself provides. A failed script, or a machine without PowerShell, throws
/// <see cref="PowershellScriptFaillureException"/>.
/// </summary>
public sealed class PowershellRunspace : IDisposable
{
    private static readonly string[] ExecutableNames = { "pwsh", "pwsh.exe", "powershell.exe" };

    private readonly List<string> modules = new List<string>();

    /// <summary>
    /// Names the modules imported before each script runs.
    /// </summary>
    public void InitializeRunspace(params string[] moduleNames)
    {
        modules.AddRange(moduleNames ?? Array.Empty<string>());
    }

    /// <summary>
    /// Runs the script and returns what it wrote to its output. Any error record, or a nonzero
    /// exit code, fails the script.
    /// </summary>
    public string RunScript(string script)
    {
        var executable = FindExecutable();
        if (executable == null)
        {
            throw Failure(script, "PowerShell was not found on this machine (pwsh or powershell.exe on the PATH); the script was not run.");
        }

        var fullScript = new StringBuilder("$ErrorActionPreference = 'Stop'").AppendLine();
        foreach (var module in modules)
        {
            fullScript.AppendLine($"Import-Module '{module.Replace("'", "''")}'");
        }

        fullScript.Append(script);

        var startInfo = new ProcessStartInfo(executable)
        {
            // The script is passed encoded (UTF-16LE, base64), so no quoting of its text is needed.
            Arguments = "-NoProfile -NonInteractive -EncodedCommand " + Convert.ToBase64String(Encoding.Unicode.GetBytes(fullScript.ToString())),
            UseShellExecute = false,
            RedirectStandardOutput = true,
            RedirectStandardError = true,
            CreateNoWindow = true
        };

        using (var process = Process.Start(startInfo))
        {
            var error = process.StandardError.ReadToEndAsync();
            var output = process.StandardOutput.ReadToEnd();
            process.WaitForExit();

            if (process.ExitCode != 0 || !string.IsNullOrWhiteSpace(error.Result))
            {
                var message = string.IsNullOrWhiteSpace(error.Result) ? $"PowerShell exited with code {process.ExitCode}." : error.Result.Trim();
                throw Failure(script, message);
            }

            return output;
        }
    }

    public void Dispose()
    {
        modules.Clear();
    }

    private static string FindExecutable()
    {
        var path = Environment.GetEnvironmentVariable("PATH") ?? string.Empty;
        foreach (var directory in path.Split(new[] { Path.PathSeparator }, StringSplitOptions.RemoveEmptyEntries))
        {
            foreach (var name in ExecutableNames)
            {
                var candidate = Path.Combine(directory.Trim('"'), name);
                if (File.Exists(candidate))
                {
                    return candidate;
                }
            }
        }

        return null;
    }

    private static PowershellScriptFaillureException Failure(string script, string message)
    {
        return new PowershellScriptFaillureException(script, new Collection<ErrorRecord> { new ScriptErrorRecord(message) });
    }

    /// <summary>
    /// An error record that keeps its text: the message of the process that ran the script.
    /// </summary>
    private sealed class ScriptErrorRecord : ErrorRecord
    {
        private readonly string message;

        public ScriptErrorRecord(string message) : base(new InvalidOperationException(message), "PowershellScriptFailed", ErrorCategory.NotSpecified, null)
        {
            this.message = message;
        }

        public override string ToString() => message;
    }
}
