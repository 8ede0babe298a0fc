/*
 * Carries what pre-install checks read and where they report: the current instance details, plus
 * callbacks for failure, information and warning messages.
 */
using SOLROTIA.Console.Common.Business.Instance.Interfaces;
using System;

namespace SOLROTIA.Console.Common.Business.PreInstallCheck
{
    public class PreInstallCheckContext
    {
        public IInstanceInformation CurrentInstanceInformation { get; set; }
        public Action<string> ShowCheckFailed { get; set; }
        public Action<string> ShowInformation { get; set; }
        public Action<string> ShowWarning { get; set; }
    }
}
