/*
 * Locates the server assembly under an installation folder and records how its settings are read
 * and where its database upgrade scripts live. A fixed list of candidate relative paths is probed
 * in order; each candidate is paired with a settings source and a script folder. The first
 * candidate whose file exists is returned, with its path made absolute.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using ConnectionStrings = SOLROTIA.Console.Common.Business.Helper.ConnectionStrings;

namespace SOLROTIA.Console.Common.Business
{
    public class SolrotiaDllProperties
    {
        public SolrotiaDllProperties(string path, ConnectionStrings.SettingsSource settingsSource, string databaseUpgradePath)
        {
            this.Path = path;
            this.SettingsSource = settingsSource;
            this.DatabaseUpgradePath = databaseUpgradePath;
        }

        public string DatabaseUpgradePath { get; private set; }

        public string Path { get; private set; }

        public ConnectionStrings.SettingsSource SettingsSource { get; private set; }

        /// <summary>
        /// Returns null when no candidate exists. Because candidates are tried in list order, the
        /// older assembly name under bin wins over the newer one when both are present. For
        /// example, a folder holding only Daldevel.Server.dll at its root gives that full path with
        /// AppSettings and DBScripts.
        /// </summary>
        public static SolrotiaDllProperties? GetSolrotiaDllProperties(string physicalPath)
        {
            SolrotiaDllProperties? paths = GetPossiblePaths().FirstOrDefault(x => File.Exists(System.IO.Path.Combine(physicalPath, x.Path)));

            if (paths == null)
            {
                return null;
            }

            return new SolrotiaDllProperties(System.IO.Path.Combine(physicalPath, paths.Path), paths.SettingsSource, paths.DatabaseUpgradePath);
        }

        /// <summary>
        /// The order of this list decides which match GetSolrotiaDllProperties picks. Each call
        /// builds a new list, so callers can change it without affecting later calls. Path.Combine
        /// with one argument returns it unchanged, so the third entry looks at the folder root. The
        /// fourth entry uses the debug folder both as its location and as its upgrade path.
        /// </summary>
        public static IList<SolrotiaDllProperties> GetPossiblePaths()
        {
            return new List<SolrotiaDllProperties>
            {
                new SolrotiaDllProperties(System.IO.Path.Combine(SOLROTIA_SERVER_FOLDERNAME, OLD_SOLROTIA_SERVER_FILENAME),
                    ConnectionStrings.SettingsSource.WebConfig, "DBScripts"),
                new SolrotiaDllProperties(System.IO.Path.Combine(SOLROTIA_SERVER_FOLDERNAME, SOLROTIA_SERVER_FILENAME),
                    ConnectionStrings.SettingsSource.WebConfig, "DBScripts"),
                new SolrotiaDllProperties(System.IO.Path.Combine(SOLROTIA_SERVER_FILENAME), ConnectionStrings.SettingsSource.AppSettings, "DBScripts"),
                new SolrotiaDllProperties(System.IO.Path.Combine(SOLROTIA_SERVER_DEBUGFOLDERNAME, SOLROTIA_SERVER_FILENAME), ConnectionStrings.SettingsSource.Secrets, SOLROTIA_SERVER_DEBUGFOLDERNAME)
            };
        }

        private const string SOLROTIA_SERVER_DEBUGFOLDERNAME = @"bin\Debug\net10.0";

        private const string SOLROTIA_SERVER_FILENAME = @"Daldevel.Server.dll";

        private const string SOLROTIA_SERVER_FOLDERNAME = @"bin";

        private const string OLD_SOLROTIA_SERVER_FILENAME = @"RemoteDesktopManager.Server.dll";
    }
}
