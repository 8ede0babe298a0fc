/*
 * Parameterless exception whose fixed message reports failed channel creation for a connection and
 * advises stopping new connections.
 */
using System;
namespace SOLROTIA.Common.Exceptions.AFEExceptions
{
    public class ChannelCreationFailedException : Exception
    {
        public ChannelCreationFailedException()
            : base("Wasn't able to create channels for the connection. Should stop any new connections and flag as unregistered.")
        {
        }
    }
}
