/*
 * Exception with a fixed message saying the server root folder cannot be null.
 */
namespace SOLROTIA.Console.Common.Business.Exceptions
{
   public class SolrotiaRootFolderCannotBeNullException : SolrotiaException
   {
      public SolrotiaRootFolderCannotBeNullException() : base("Vantora Server root folder cannot be null.")
      {

      }
   }
}
