/*
 * Exception with a fixed cancelled-by-the-user message; takes no arguments.
 */
using System;

namespace SOLROTIA.Console.Common.Business.Exceptions
{
   public class CancelledByUserException : SolrotiaException
   {
      public CancelledByUserException() : base("Cancelled by the user.")
      {

      }
   }
}
