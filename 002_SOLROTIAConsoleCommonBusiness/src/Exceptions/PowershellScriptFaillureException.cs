/*
 * Exception whose message is built before the base constructor runs. The first line names the
 * failed PowerShell script, then each ErrorRecord follows on its own line. The errors collection
 * is enumerated, so it must not be null. An empty collection gives only the header line.
 */
using System;
using System.Collections.ObjectModel;
using System.Management.Automation;
using System.Text;

namespace SOLROTIA.Console.Common.Business.Exceptions
{
   public class PowershellScriptFaillureException : Exception
   {
      public PowershellScriptFaillureException(string script, Collection<ErrorRecord> errors) : base(BuildMessage(script, errors))
      {

      }
      private static string BuildMessage(string script, Collection<ErrorRecord> errors)
      {
         var builder = new StringBuilder();

         builder.AppendLine($"Powershell script failed: {script}");

         foreach (var error in errors)
         {
            builder.AppendLine(error.ToString());
         }

         return builder.ToString();
      }
   }
}
