/*
 * ArgumentException subclass, so ArgumentException catch blocks also catch it; its fixed message
 * reports a null target user name.
 */
using System;
namespace SOLROTIA.Common.Exceptions.AFEExceptions
{
    public class TargetUserNameIsNullException : ArgumentException
    {
        public TargetUserNameIsNullException()
            : base("Target user name is null, check parameter passed in.")
        {
        }
    }
}
