/*
 * Parameterless exception with a fixed message that the user is already in the outgoing list.
 */
using System;

namespace SOLROTIA.Common.Exceptions.AFEExceptions
{
    public class UserAlreadyExistException : Exception
    {
        public UserAlreadyExistException()
            : base("User is already in the outgoing list.")
        {
        }
    }

}
