/*
 * Parameterless exception with a fixed message that the user is busy and to retry later.
 */
using System;
namespace SOLROTIA.Common.Exceptions.AFEExceptions
{
    public class UserBusyException : Exception
    {
        public UserBusyException()
            : base("User is busy, try to open another connection later.")
        {
        }
    }


}
