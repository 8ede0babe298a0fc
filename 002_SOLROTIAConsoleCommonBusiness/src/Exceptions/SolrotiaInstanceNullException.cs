/*
 * Exception with a fixed message saying the server instance was not provided.
 */
namespace SOLROTIA.Console.Common.Business.Exceptions
{
   public class SolrotiaInstanceNullException : SolrotiaException
   {
      public SolrotiaInstanceNullException() : base("The Vantora Server instance has not been provided.")
      {

      }
   }
}
