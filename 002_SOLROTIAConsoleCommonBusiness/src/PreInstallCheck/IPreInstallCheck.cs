/*
 * Runs one pre-install test against the context and two versions, returning a bool.
 */
using System;

namespace SOLROTIA.Console.Common.Business.PreInstallCheck
{
    public interface IPreInstallCheck
    {
        bool Evaluate(PreInstallCheckContext context, Version solrotiaVersion, Version fileVersion);
    }
}
