using System;

namespace SOLROTIA.SupportPackage
{
    /// <summary>
    /// Where a support package provider reports its progress and problems.
    /// </summary>
    public interface IProviderLogger
    {
        void LogError(string message);

        void LogError(Exception ex);

        void LogInfo(string message);

        void LogWarning(string message);
    }
}
