/*
 * Enumerates categories of operation errors, and the three outcomes of an operation: success,
 * error or cancel.
 */
namespace SOLROTIA.Common
{
    public enum OpErrorTypes
    {
        CanceledByServiceHost, TransferTimeout, Communication, EndpointNotFound, InvalidArgument, InvalidData,
        InvalidHeader, InvalidOperation, IO, ServiceHost, Storage, TransferRefused, UnauthorizedAccess, Unknown, DivideByZero
    }

    public enum OpResults
    {
        Success, Error, Cancel
    }
}
