/*
 * An ILogger that passes errors to MessageHelper.Error with the owner window and ignores info and
 * warning messages. DebugMode switches exception output from the message alone to the full
 * ToString text.
 */
using SOLROTIA.Console.Common.Business.Helper.Log;
using SOLROTIA.Console.UI.Helper;
using System;
using System.Windows.Forms;

namespace SOLROTIA.Console.UI.Business
{
	public class MessageLogger : ILogger
	{
		private readonly IWin32Window owner;

		public MessageLogger(IWin32Window owner)
		{
			this.owner = owner;
		}

		public bool DebugMode { get; set; }

		public void LogError(Exception ex)
		{
			MessageHelper.Error(owner, DebugMode ? ex.ToString() : ex.Message, false);
		}

		public void LogError(string message)
		{
			MessageHelper.Error(owner, message, false);
		}

		public void LogInfo(string message)
		{
			
		}

		public void LogWarning(string message)
		{
			
		}
	}
}
