/*
 * Exposes a settable flag for whether the end-user licence agreement is accepted.
 */
namespace SOLROTIA.Console.Common.Business.Response.interfaces
{
    public interface IAcceptEula
    {
        bool AcceptEula { get; set; }
    }
}
