using SOLROTIA.Console.Common.Business.Argument;
using Daldevel.Server.EncryptionConfiguration.Models;

namespace SOLROTIA.Console.Common.Business.Action;

/// <summary>
/// Configuration of a command on one installed instance, with the command's own arguments
/// and the instance's encryption settings.
/// </summary>
public interface IDPSServerConfiguration<out T> : IDPSInstanceConfiguration where T : SOLROTIACommandArguments
{
    new T Arguments { get; }

    string CurrentInstanceName { get; }

    EncryptionConfig EncryptionConfig { get; }
}
