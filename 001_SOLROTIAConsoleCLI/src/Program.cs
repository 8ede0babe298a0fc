/*
 * Entry point of the console tool. It hooks assembly resolution, registers services and rewraps
 * standard input. It then runs the command-line arguments once, or runs an interactive prompt loop
 * when there are none. Both paths go through HandleActions, which picks the instance type and runs
 * the root command set; that integer result becomes the exit code. An exception that escapes is
 * printed and gives exit code 1.
 */
using System;
using System.IO;
using System.Linq;
using System.Runtime.Loader;
using System.Text.RegularExpressions;
using SOLROTIA.Console.CLI.Command;
using SOLROTIA.Console.Common.Business.Instance.Enums;
using SOLROTIA.Console.Windows;

namespace SOLROTIA.Console.CLI
{
    public class Program
    {
        private static int HandleActions(string[] args)
        {
            // Any argument containing "--instance-type" is taken; it is expected as
            // "--instance-type=Name", matched without regard to case. An unknown name throws, and
            // the default is IIS.
            var instanceTypeArgument = args.FirstOrDefault(arg => arg.Contains("--instance-type"));
            var instanceType = InstanceType.IIS;

            if (instanceTypeArgument is not null)
            {
                instanceType = (InstanceType)Enum.Parse(typeof(InstanceType),
                    instanceTypeArgument.Replace("--instance-type=", ""), true);
            }

            // The full argument list, including the instance-type argument, is passed on to the
            // command set.
            return new SOLROTIACommandSet(instanceType).Run(args);
        }

        /// <summary>
        /// Used to determine if there are any command-line arguments provided by the user.
        /// </summary>
        /// <param name="args">An array of strings containing the command-line arguments.</param>
        /// <returns>
        /// Returns true if there are command-line arguments (commands) present;
        /// Returns false if the array is either null or empty.
        /// </returns>
        private static bool HasCommandListArguments(string[] args)
        {
            return args is { Length: > 0 };
        }

        private static int Main(string[] args)
        {
            // When normal probing fails for the named serializer assembly, it is loaded from the
            // application directory if the file exists; returning null lets resolution fail as
            // usual.
            AssemblyLoadContext.Default.Resolving += (context, assemblyName) =>
            {
                if (assemblyName.Name == "RemoteDesktopManager.Business.XmlSerializers")
                {
                    var path = Path.Combine(AppContext.BaseDirectory, "RemoteDesktopManager.Business.XmlSerializers.dll");
                    if (File.Exists(path))
                    {
                        return context.LoadFromAssemblyPath(path);
                    }
                }
                return null;
            };
            
            BrarovanConsoleServiceRegistry.Register();
            System.Console.SetIn(new StreamReader(System.Console.OpenStandardInput(8192)));
            try
            {
                if (HasCommandListArguments(args))
                {
                    return RunSimpleCommand(args);
                }
                else
                {
                    return RunExecutionLoop();
                }
            }
            catch (Exception e)
            {
                System.Console.WriteLine(e);
                return 1;
            }
        }

        private static int RunExecutionLoop()
        {
            // Splits on spaces that have an even number of quotes after them, which means spaces
            // outside double quotes. For example, a "b c" d splits into a, "b c" and d.
            Regex splitRegex = new Regex("[ ](?=(?:[^\"]*\"[^\"]*\")*[^\"]*$)");

            int returnValue = 0;

            CliOutput.Prompt();

            while (true)
            {
                string input = System.Console.ReadLine() ?? string.Empty;

                if (!string.IsNullOrEmpty(input))
                {
                    returnValue = HandleActions(splitRegex
                        .Split(input)
                        .Select(arg => !arg.Contains("--additional-access-uris") &&
                                       !arg.Contains("--custom-sql-properties")
                            ? arg.Replace("\"", string.Empty)
                            : arg)
                        .ToArray());
                }

                // A nonzero result waits for one more line of input and then ends the loop with
                // that code. A zero result shows a fresh prompt. Empty input keeps the previous
                // result, which can only be zero by then.
                if (returnValue != 0)
                {
                    System.Console.ReadLine();
                    break;
                }

                CliOutput.EmptyLine();

                CliOutput.Prompt();
            }

            return returnValue;
        }

        private static int RunSimpleCommand(string[] args)
        {
            return HandleActions(args);
        }
    }
}
