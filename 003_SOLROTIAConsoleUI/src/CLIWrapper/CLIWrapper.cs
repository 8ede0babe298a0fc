/*
 * Runs the command-line executable at Settings.Default.CLIPath with "command arguments" in one of
 * three ways. RunAsync streams each line to a callback and completes a task with the exit code.
 * RunGetData blocks until the process ends and parses the combined text as JSON. RunTask streams
 * lines through this class's events and raises CommandLineExited with the exit code and every
 * collected line. Each call builds its own process, and RunGetData and RunTask each build a fresh
 * CLIWrapper, so the output field is only shared by the handlers of one RunTask process.
 */
using SOLROTIA.Console.UI.CLIWrapper.Enums;
using SOLROTIA.Console.UI.CLIWrapper.Models;
using SOLROTIA.Console.UI.Properties;

namespace SOLROTIA.Console.UI.CLIWrapper
{
    using Newtonsoft.Json;
    using System;
    using System.Diagnostics;
    using System.Threading.Tasks;

    public class CLIWrapper
    {
        /// <summary>
        /// Raised once per RunTask process after it exits, always with a null sender.
        /// </summary>
        public event EventHandler<CLIExitedEventArgs> CommandLineExited;
        
        public event EventHandler<CLIDataReceivedEventArgs> CommandLineOutput;

        /// <summary>
        /// Holds the lines from both streams in arrival order, appended back to back with no
        /// separator between them, and is handed over as Data when the process exits.
        /// </summary>
        private string output = string.Empty;

        /// <summary>
        /// Returns as soon as the process starts. The callback gets each nonblank line, tagged
        /// Information for standard output or Error for standard error. Line reading begins only
        /// after Start, because BeginOutputReadLine needs a started process with redirected
        /// streams.
        /// </summary>
        public static Task<int> RunAsync(string command, string arguments, EventHandler<CLIDataReceivedEventArgs> commandLineOutput)
        {
            var tcs = new TaskCompletionSource<int>();

            // EnableRaisingEvents must be true, or the Exited handler that completes the task
            // would never run.
            var process = new Process
            {
                StartInfo =
                {
                    FileName =  Settings.Default.CLIPath,
                    Arguments = $"{command} {arguments}",
                    CreateNoWindow = true,
                    UseShellExecute = false,
                    RedirectStandardError = true,
                    RedirectStandardOutput = true,
                    RedirectStandardInput = false,
                    Verb = "runas"
                },
                EnableRaisingEvents = true
            };

            process.OutputDataReceived += (sender, e) =>
            {
                // Null marks the end of the stream, and empty lines are dropped as well.
                if (string.IsNullOrEmpty(e.Data))
                    return;

                commandLineOutput?.Invoke(sender, new CLIDataReceivedEventArgs
                {
                    Data = e.Data,
                    OutputType = OutputType.Information
                });
            };

            process.ErrorDataReceived += (sender, e) =>
            {
                if (string.IsNullOrEmpty(e.Data))
                    return;

                commandLineOutput?.Invoke(sender, new CLIDataReceivedEventArgs
                {
                    Data = e.Data,
                    OutputType = OutputType.Error
                });
            };

            process.Exited += (sender, args) =>
            {
                // This is set from the Exited event, so the task stays pending forever if Start
                // throws. It waits until the output and error streams have been fully drained.
                process.WaitForExit();
                tcs.SetResult(process.ExitCode);
                process.Dispose();
            };

            process.Start();
            process.BeginErrorReadLine();
            process.BeginOutputReadLine();

            return tcs.Task;
        }

        /// <summary>
        /// Returns the text that was actually parsed together with the result. The result is null
        /// when parsing throws, and the possibly trimmed text is still returned.
        /// </summary>
        public static (string, T) RunGetData<T>(string command, string arguments) where T : class
        {
            var cliWrapper = new CLIWrapper();
            var json = cliWrapper.CreateCLIDataProcess(command, arguments);

            try
            {
                // Skipping possible output/warning at the beginning of json data
                var index1 = json.IndexOf("[");
                var index2 = json.IndexOf("{");
                // For the text "ok\n{"a":[1]}", index2 is 3 and index1 is 8, so the text is cut at
                // the '{' and the object is parsed. When neither bracket appears, the text is
                // passed on unchanged.
                if (index1 != -1 || index2 != -1)
                {
                    // Cuts at whichever bracket comes first. When only one is present, the other
                    // index is -1, and this test picks the one that is present.
                    if (index2 == -1 || (index1 != -1 && index1 < index2))
                        json = json.Substring(index1, json.Length - index1);
                    else 
                        json = json.Substring(index2, json.Length - index2);
                }

                var result = JsonConvert.DeserializeObject<T>(json);
                return (json, result);
            }
            catch
            {
                return (json, null);
            }
        }

        /// <summary>
        /// Returns right after starting, so results arrive only through the two handlers. They are
        /// attached before the process starts, so no line is missed.
        /// </summary>
        public static void RunTask(string command, string arguments, EventHandler<CLIExitedEventArgs> commandLineExited, EventHandler<CLIDataReceivedEventArgs> commandLineOutput)
        {
            var cliWrapper = new CLIWrapper();

            cliWrapper.CommandLineExited += commandLineExited;
            cliWrapper.CommandLineOutput += commandLineOutput;

            cliWrapper.CreateCLITaskProcess(command, arguments);
        }

        /// <summary>
        /// Blocks until both streams reach end of file. Standard error is read asynchronously while
        /// standard output is read synchronously, so neither pipe can fill up and stall the child.
        /// All error text comes before all output text. If creating or starting the process throws,
        /// the exception message is returned instead.
        /// </summary>
        private string CreateCLIDataProcess(string command, string arguments)
        {
            try
            {
                var process = CreateCLIProcess(command, arguments);
                process.EnableRaisingEvents = true;
                process.Start();

                //wait for CLI to exit
                var errorTask = process.StandardError.ReadToEndAsync();
                var data = process.StandardOutput.ReadToEnd();
                
                return errorTask.Result + data;
            }
            catch (Exception exception)
            {
                return exception.Message;
            }
        }

        /// <summary>
        /// Only configures the process; callers set EnableRaisingEvents and start it themselves.
        /// </summary>
        private Process CreateCLIProcess(string command, string arguments)
        {
            return new Process
            {
                StartInfo = {
                    FileName = Settings.Default.CLIPath,
                    Arguments = $"{command} {arguments}",
                    CreateNoWindow = true,
                    UseShellExecute = false,
                    RedirectStandardError = true,
                    RedirectStandardOutput = true,
                    RedirectStandardInput = false,
                    Verb = "runas"
                }
            };
        }

        /// <summary>
        /// Handlers are attached before Start, and asynchronous line reading begins after it, as
        /// the Process API requires.
        /// </summary>
        private void CreateCLITaskProcess(string command, string arguments)
        {
            var process = CreateCLIProcess(command, arguments);
            process.EnableRaisingEvents = true;
            process.OutputDataReceived += DataInfoToTxtOutputCLI;
            process.ErrorDataReceived += DataErrorToTxtOutputCLI;
            process.Exited += Process_Exited;

            process.Start();
            process.BeginErrorReadLine();
            process.BeginOutputReadLine();
        }

        private void DataErrorToTxtOutputCLI(object sender, DataReceivedEventArgs e)
        {
            if (string.IsNullOrEmpty(e.Data)) return;
            output += e.Data;

            CommandLineOutput?.Invoke(sender, new CLIDataReceivedEventArgs
            {
                Data = e.Data,
                OutputType = OutputType.Error
            });
        }

        private void DataInfoToTxtOutputCLI(object sender, DataReceivedEventArgs e)
        {
            if (string.IsNullOrEmpty(e.Data)) return;
            output += e.Data;

            CommandLineOutput?.Invoke(sender, new CLIDataReceivedEventArgs()
            {
                Data = e.Data,
                OutputType = OutputType.Information
            });
        }

        private void Process_Exited(object sender, EventArgs e)
        {
            var process = sender as Process;
            // Waits until the asynchronously read output and error streams have been fully drained.
            process?.WaitForExit();

            // Data carries everything both handlers appended to output for this instance.
            CommandLineExited?.Invoke(null, new CLIExitedEventArgs()
            {
                ExitCode = process?.ExitCode ?? 1, //If for a reason we can't get Exit Code we default to 1 (success is 0)
                Data = this.output
            });

            process?.Dispose();
        }
    }
}
