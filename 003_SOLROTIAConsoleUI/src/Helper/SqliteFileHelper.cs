/*
 * Configures a save-file dialog for choosing a SQLite database file and shows it prefilled with
 * the current path when that path can be normalized.
 */
using DevExpress.XtraEditors;
using SOLROTIA.Console.Common.Business.Database;
using Daldevel.RemoteDesktopManager.Properties;
using System.Windows.Forms;

namespace SOLROTIA.Console.UI.Helper;

public static class SqliteFileHelper
{
	private const string DefaultExtension = "db";
	private const string DefaultFileName = "Contoso_Vault";

	public static void InitializeSaveDialog( XtraSaveFileDialog dialog )
	{
		dialog.DefaultExt = DefaultExtension;
		dialog.FileName = DefaultFileName;
		// Filter entries come in description|pattern pairs, so the dialog lists .db files first
		// and all files second.
		dialog.Filter = $"{UIResources.lblSQLiteDBFiles} (*.{DefaultExtension})|*.{DefaultExtension}|{UIResources.lblAllFiles} (*.*)|*.*";
	}

	public static bool TrySelectFile( XtraSaveFileDialog dialog, IWin32Window? owner, string? currentFilePath, out string? selectedFilePath )
	{
		dialog.FileName = SqliteClient.TryNormalizeFilePath( currentFilePath, out string? normalizedFileName )
			? normalizedFileName!
			: DefaultFileName;

		// Stays null when the user cancels, so callers check the returned bool before using it.
		selectedFilePath = null;

		if( dialog.ShowDialog( owner ) != DialogResult.OK )
		{
			return false;
		}

		selectedFilePath = dialog.FileName;

		return true;
	}
}
