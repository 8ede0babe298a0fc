/*
 * Holds a script configuration Id with four string property blocks: configuration, custom,
 * execution and PowerShell settings; unlike several sibling models it has no Clone.
 */
using System;

namespace SOLROTIA.Console.Common.Business.Database.ReEncryption.Model
{
    internal class PamScriptConfiguration
    {
        public string ConfigurationProperties { get; set; }
        public string CustomProperties { get; set; }
        public string ExecutionProperties { get; set; }
        public Guid Id { get; set; }
        public string PowerShellSettings { get; set; }
    }
}
