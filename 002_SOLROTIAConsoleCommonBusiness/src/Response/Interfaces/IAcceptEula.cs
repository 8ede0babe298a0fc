/*
 * Exposes a settable flag recording whether the EULA was accepted.
 */
namespace SOLROTIA.Console.Common.Business.Response.Interfaces
{
    public interface IAcceptEula
    {
        bool AcceptEula { get; set; }
    }
}
