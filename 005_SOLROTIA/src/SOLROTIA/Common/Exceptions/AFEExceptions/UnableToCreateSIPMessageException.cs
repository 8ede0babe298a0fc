/*
 * Parameterless exception with a fixed message that P2PTransportProxy could not create a SIP
 * message.
 */
using System;

namespace SOLROTIA.Common.Exceptions.AFEExceptions
{
    public class UnableToCreateSIPMessageException : Exception
    {
        public UnableToCreateSIPMessageException()
            : base("P2PTransportProxy wasn't able to create a sip message.")
        {
        }
    }
}
