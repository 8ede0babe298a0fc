using System;
using System.Runtime.Serialization;

namespace SOLROTIA.Common.Exceptions
{
    /// <summary>
    /// Serializable so it can cross remoting; unlike LifeboatDriveException, messages are passed
    /// through unchanged.
    /// </summary>
    [Serializable]
    public class DriveNotReadyException : Exception
    {
        public DriveNotReadyException() : base() { }

        public DriveNotReadyException(string message)
            : base(message)
        {
        }
        // Constructor needed for serialization 
        // when exception propagates from a remoting server to the client.
        protected DriveNotReadyException(SerializationInfo info,
            StreamingContext context) : base(info, context) { }

        public DriveNotReadyException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
