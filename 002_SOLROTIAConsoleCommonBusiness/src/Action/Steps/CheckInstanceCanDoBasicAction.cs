using System.Runtime.Versioning;
using Daldevel.Utils;
using SOLROTIA.Console.Common.Business.Exceptions;
using SOLROTIA.Console.Common.Business.Instance;
using SOLROTIA.Console.Common.Business.Instance.Interfaces;

namespace SOLROTIA.Console.Common.Business.Action.Steps;

/// <summary>
/// Set of checks to ensure that the action can continue on SOLROTIA Server minimum knowledge
/// </summary>
internal class CheckInstanceCanDoBasicAction : TaskChainStep<IDPSInstanceConfiguration>
{
    public CheckInstanceCanDoBasicAction(IDPSInstanceConfiguration configuration) : base(configuration)
    {

    }

    public static bool Run(IDPSInstanceConfiguration configuration)
    {
        return new CheckInstanceCanDoBasicAction(configuration).Run();
    }

    /// <summary>
    /// Throws when the instance is missing or invalid, but lets a broken IIS instance through so
    /// repair actions can still run.
    /// </summary>
    protected override bool Run()
    {
        var info = this.Configuration.CurrentInstanceInformation;

        if (info == null)
        {
            throw new SolrotiaException("Instance Not found");
        }

        // Only check if IIS because the encryptionconfig isn't used on kestrel
        if (info is IISInstance iIsInstance) 
        {
            // Encryption Configuration may be broken if:
            if (iIsInstance.EncryptionConfig == null ||
               // Console Connection String validation failed
               !iIsInstance.IsConsoleConnectionStringValid)
            {
                // Passes early without the IsValid check, because such an instance would otherwise
                // be rejected as invalid.
                return true;
            }
        }
        if (info?.IsValid == false)
        {
            throw new SolrotiaException("Current Instance is invalid");
        }
        return true;
    }
}
