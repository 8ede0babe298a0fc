/*
 * Serializable exception that puts "Not a Lifeboat drive" in front of every message; the protected
 * constructor rebuilds instances from serialized data.
 */
using System;
using System.Runtime.Serialization;

namespace SOLROTIA.Common.Exceptions
{
    [Serializable]
    public class LifeboatDriveException : Exception
    {
        public LifeboatDriveException()
            : base("Not a Lifeboat drive")
        {
        }

        /// <summary>
        /// A space follows the prefix, so message "E:" yields "Not a Lifeboat drive E:", and a null
        /// message yields the prefix with a trailing space.
        /// </summary>
        public LifeboatDriveException(string message)
            : base("Not a Lifeboat drive " + message)
        {
        }
        // Constructor needed for serialization 
        // when exception propagates from a remoting server to the client. 
        protected LifeboatDriveException(SerializationInfo info,
            StreamingContext context) : base(info, context)
        {
        }

        public LifeboatDriveException(string message, Exception innerException)
            : base("Not a Lifeboat drive " + message, innerException)
        {
        }
    }
}
