/*
 * Exception with a fixed message saying the EULA was not accepted.
 */
using System;

namespace SOLROTIA.Console.Common.Business.Exceptions
{
   public class EulaRefusedException : SolrotiaException
   {
      public EulaRefusedException() : base("Eula has not been accepted.")
      {

      }
   }
}
