/*
 * Opens an existing file or folder with its shell handler. It returns false instead of throwing
 * when the path is blank, missing or fails to launch.
 */
using SOLROTIA.Console.Common.Business.Helper.Log;
using SOLROTIA.Console.Common.Business.Manager;
using SOLROTIA.Console.UI.Business;
using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;

namespace SOLROTIA.Console.UI.Helper;

public class ExternalFileOpener
{
	public bool OpenFile( IWin32Window? owner, string? path )
	{
		// Blank paths and paths that are neither a file nor a directory return false without
		// launching anything.
		if( string.IsNullOrWhiteSpace( path ) || ( !File.Exists( path ) && !Directory.Exists( path ) ) )
		{
			return false;
		}

		try
		{
			Process.Start( new ProcessStartInfo
			{
				FileName = path,
				UseShellExecute = true
			} );

			return true;
		}
		catch( Exception ex )
		{
			var logger = LogManager.GetLogger( "UI - ExternalFileOpener", new MessageLogger( owner ) );

			logger.LogError( ex );

			return false;
		}
	}
}
