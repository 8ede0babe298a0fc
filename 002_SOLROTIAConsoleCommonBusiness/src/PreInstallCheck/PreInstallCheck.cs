/*
 * Base class for pre-install checks; each subclass supplies Evaluate and returns false when its
 * check fails.
 */
using System;

namespace SOLROTIA.Console.Common.Business.PreInstallCheck
{
    public abstract class PreInstallCheck : IPreInstallCheck
    {
        public abstract bool Evaluate(PreInstallCheckContext context, Version solrotiaVersion, Version fileVersion);
    }
}
