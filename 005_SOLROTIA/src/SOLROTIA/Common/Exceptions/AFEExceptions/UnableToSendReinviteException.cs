/*
 * Parameterless exception with a fixed message that a needed reinvite to the peer failed.
 */
using System;
namespace SOLROTIA.Common.Exceptions.AFEExceptions
{
    public class UnableToSendReinviteException : Exception
    {
        public UnableToSendReinviteException()
            : base("Client needed to send a reinvite to peer but reinvite failed.")
        {
        }
    }
}
