/*
 * Carries descriptive details of a server installation: its path, runtime and product versions,
 * web application name and website.
 */
namespace SOLROTIA.Console.Common.Business
{
    public class ServerInfo
    {
        public string? Path { get; set; }

        public string? RunTimeVersion { get; set; }

        public string? Version { get; set; }

        public string? WebAppName { get; set; }

        public string? Website { get; set; }
    }
}
