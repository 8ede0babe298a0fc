// Stand-in for System.Configuration.Install's Installer and InstallContext, as far as the service installers use them.
using System.Collections;
using System.Collections.Specialized;
using System.ComponentModel;

namespace System.Configuration.Install
{
    /// <summary>
    /// Command-line words "/key=value" or "-key=value" become parameters; a word without "=" is
    /// "true". Keys ignore case.
    /// </summary>
    public class InstallContext
    {
        public InstallContext(string logFilePath, string[] commandLine)
        {
            Parameters = new StringDictionary();
            foreach (var word in commandLine ?? new string[0])
            {
                var text = word.StartsWith("/") || word.StartsWith("-") ? word.Substring(1) : word;
                var equals = text.IndexOf('=');
                if (equals < 0)
                {
                    Parameters[text] = "true";
                }
                else
                {
                    Parameters[text.Substring(0, equals)] = text.Substring(equals + 1);
                }
            }
        }

        public StringDictionary Parameters { get; }
    }

    public abstract class Installer : Component
    {
        public InstallContext Context { get; set; }

        public Installer Parent { get; set; }

        public abstract void Install(IDictionary stateSaver);

        public abstract void Uninstall(IDictionary savedState);
    }
}
