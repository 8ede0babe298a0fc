/*
 * Builds short texts for a recovery kit: an exception's first message line and a dated zip file
 * name.
 */
using System;
using System.Globalization;

namespace SOLROTIA.Console.Common.Business.Helper;

public class RecoveryKitHelper
{
	public static string GetExceptionMessage(Exception exception)
	{
		string exceptionMessage = exception.Message;

		if (exception is AggregateException aggregateException)
		{
			exceptionMessage = aggregateException.GetBaseException().Message;
		}

		// An AggregateException is reduced to its base exception's message first. A message that
		// starts with CRLF gives index 0 and is returned whole; "Disk full\r\nDetails" gives "Disk
		// full".
		var indexOf = exceptionMessage.IndexOf("\r\n", StringComparison.InvariantCulture);

		if (indexOf <= 0)
			return exceptionMessage;

		return exceptionMessage.Substring(0, indexOf);
	}

	public static string GetFileName(string serverName)
	{
		serverName = serverName.Replace(' ', '_');
		// Uses the local date in invariant yyyy-MM-dd form; "My Server" gives My_Server_, then the
		// date, then _recoveryKit.zip.
		var currentDate = DateTime.Now.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
		return serverName + "_" + currentDate + "_recoveryKit.zip";
	}
}
