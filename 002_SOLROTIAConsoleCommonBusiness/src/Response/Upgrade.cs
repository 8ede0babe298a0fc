/*
 * Upgrade command holding a quiet flag and an optional zip to upgrade from. ToString shows the
 * installation path from the base command. It then shows the zip path, or a download notice when
 * that path is null or empty.
 */
using SOLROTIA.Console.Common.Business.Response.Interfaces;
using Newtonsoft.Json;
using System.Text;

namespace SOLROTIA.Console.Common.Business.Response
{
    public class Upgrade : SOLROTIACommand
    {
        [JsonProperty(PropertyName = "quiet")]
        public bool Quiet { get; set; }

        [JsonProperty(PropertyName = "upgradeZip")]
        public string UpgradeZipPath { get; set; }
        
        public override string ToString()
        {
            StringBuilder stringBuilder = new StringBuilder();
            stringBuilder.AppendLine("Update Parameters");
            stringBuilder.AppendLine("Update Path: " + SOLROTIAInstallationPath);
            stringBuilder.AppendLine("Update File: " + (string.IsNullOrEmpty(UpgradeZipPath) ? "Download lastest" : UpgradeZipPath));

            return stringBuilder.ToString();
        }
    }
}
