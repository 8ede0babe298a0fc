/*
 * Exposes the version and folder of the entry assembly, falling back to the executing assembly
 * when there is no entry assembly; each value is computed once, on first read, through Lazy
 * instances.
 */
using System;
using System.IO;
using System.Reflection;

namespace SOLROTIA.Console.Common.Business.Helper
{
    public class AssemblyHelper
    {
        private static readonly Lazy<Version> assemblyVersion;
        private static readonly Lazy<string> parentFolder;

        static AssemblyHelper()
        {
            assemblyVersion = new Lazy<Version>(() => GetCurrentAssmbly().GetName().Version);
            parentFolder = new Lazy<string>(() => Path.GetDirectoryName(GetCurrentAssmbly().Location));
        }

        public static Version AssemblyVersion => assemblyVersion.Value;

        public static string ParentFolder => parentFolder.Value;

        private static Assembly GetCurrentAssmbly()
        {
            return Assembly.GetEntryAssembly() ?? Assembly.GetExecutingAssembly();
        }
    }
}
