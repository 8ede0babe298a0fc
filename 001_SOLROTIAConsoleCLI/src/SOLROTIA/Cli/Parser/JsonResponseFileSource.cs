/*
 * Argument source that expands an "@path" token into options stored in a JSON file. The file's
 * top-level object is read as name-to-token pairs. A "command" entry supplies the leading command
 * words, and every other entry becomes a "-name:value" or bare "-name" option. Missing,
 * unreadable, empty or malformed files are logged and expand to no arguments.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using SOLROTIA.Cli.Parser;
using SOLROTIA.Console.CLI.Logger;
using SOLROTIA.Console.Common.Business.Helper.Log;
using SOLROTIA.Console.Common.Business.Manager;
using Daldevel.RemoteDesktopManager.Properties;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace SOLROTIA.Cli.Parser
{
    internal class JsonResponseFileSource : ArgumentSource
    {
        public JsonResponseFileSource()
        {
            Logger = LogManager.GetLogger("CLI - Json Response File Parsing", new ConsoleLogger(false));
        }
        public override string Description
        {
            get { return "Read json file for more options."; }
        }

        private ILogger Logger { get; }

        public override bool GetArguments(string path, out IEnumerable<string> replacement)
        {
            // Only tokens starting with '@' are claimed; returning false leaves the token to
            // normal parsing.
            if (path.Substring(0, 1) != "@")
            {
                replacement = null;
                return false;
            }

            var args = DeserializeJsonFromPath(path);
            if (args == null)
            {
                // A file that fails to load is still consumed, so the '@' token is replaced by
                // nothing.
                replacement = Array.Empty<string>();
                return true;
            }

            replacement = args.GetArguments();
            return true;
        }

        public override string[] GetNames()
        {
            return new[] { "@file" };
        }

        private class JsonArguments
        {
            private Dictionary<string, JToken> arguments;
            
            public JsonArguments(string path)
            {
                // Drops the leading '@', so "@args.json" reads args.json.
                SetArguments(path.Substring(1));
            }

            public List<string> GetArguments()
            {
                var list = new List<string>();

                foreach (var pair in arguments)
                {
                    if (string.Compare(pair.Key, "command", StringComparison.OrdinalIgnoreCase) == 0)
                    {
                        // Inserting the reversed words at index 0 puts them at the front in their
                        // original order, ahead of options from any key. For example, "server
                        // list" yields server, then list.
                        foreach (var command in pair.Value.ToString().Trim().Split(' ').AsEnumerable().Reverse())
                        {
                            list.Insert(0, command);
                        }

                        continue;
                    }

                    // Integers are written compactly, so {"port": 5000} gives -port:5000. True
                    // booleans give a bare flag such as -verbose, and false ones are dropped. Any
                    // other token uses its ToString text.
                    if (pair.Value.Type == JTokenType.Integer)
                    {
                        list.Add("-" + pair.Key + ":" + pair.Value.ToString(Formatting.None));
                    }
                    else if (pair.Value.Type == JTokenType.Boolean)
                    {
                        if (pair.Value.Value<bool>())
                        {
                            list.Add("-" + pair.Key);
                        }
                    }
                    else
                    {
                        list.Add("-" + pair.Key + ":" + pair.Value);
                    }
                }

                return list;
            }

            private void SetArguments(string path)
            {
                arguments = JsonConvert.DeserializeObject<Dictionary<string, JToken>>(File.ReadAllText(path));
            }
        }

        private JsonArguments DeserializeJsonFromPath(string path)
        {
            try
            {
                var jsonArguments = new JsonArguments(path);
                // GetArguments runs here once to reject files that yield no arguments, such as {}
                // or only false flags, by sending them to the invalid-content handler. On success
                // the caller runs it again.
                if (jsonArguments.GetArguments().Count == 0)
                {
                    throw new JsonReaderException();
                }
                return jsonArguments;
            }
            catch(IOException ex)
            {
                Logger.LogError(string.Format(MsgResources.UnableToFindTheFileX, path));
                Logger.LogError(ex);
            }
            catch(JsonReaderException ex)
            {
                Logger.LogError(string.Format(MsgResources.InvalidContentForXFileData, path));
                Logger.LogError(ex);
            }
            catch (Exception e)
            {
                Logger.LogError(e.ToString());
            }
            return null;
        }
    }
}
