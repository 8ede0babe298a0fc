/*
 * Pairs an SSH JIT template ID with its Commands string; no Clone.
 */
using System;

namespace SOLROTIA.Console.Common.Business.Database.ReEncryption.Model
{
    internal class PamSshJitTemplate
    {
        public string Commands { get; set; }
        public Guid ID { get; set; }
    }
}
