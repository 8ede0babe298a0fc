/*
 * Shows DevExpress message boxes with fixed captions for confirmation, error, information and
 * warning. The plain variants pass a MessageBoxIcon directly. The hyperlink variants build
 * XtraMessageBoxArgs, which take an Icon, so they convert through MessageBoxIconToIcon and attach
 * a click handler that opens the link through the shell.
 */
using DevExpress.Utils;
using DevExpress.XtraEditors;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

namespace SOLROTIA.Console.UI.Helper;

public class MessageHelper
{
	/// <summary>
	/// The caller reads the answer from the returned Yes or No result.
	/// </summary>
	public static DialogResult Confirmation( IWin32Window? owner, string message )
	{
		return XtraMessageBox.Show( owner, message, "Confirmation", MessageBoxButtons.YesNo, MessageBoxIcon.Question );
	}

	public static DialogResult Confirmation( IWin32Window? owner, string message, MessageBoxIcon icon )
	{
		return XtraMessageBox.Show( owner, message, "Confirmation", MessageBoxButtons.YesNo, icon );
	}

	/// <summary>
	/// HTML is on, so hyperlinks in the message are rendered and open through
	/// the click handler.
	/// </summary>
	public static DialogResult ConfirmationWithHyperlink( IWin32Window? owner, string message, MessageBoxIcon icon )
	{
		var args = new XtraMessageBoxArgs
		{
			Owner = owner,
			Text = message,
			Caption = "Confirmation",
			Buttons = [ DialogResult.Yes, DialogResult.No ],
			Icon = MessageBoxIconToIcon( icon ),
			AllowHtmlText = DefaultBoolean.True
		};

		// Each clicked link is handed to the shell, which opens it with the handler registered for
		// its scheme.
		args.HyperlinkClick += ( _, e ) =>
		{
			Process.Start( new ProcessStartInfo( e.Link )
			{
				UseShellExecute = true
			} );
		};

		return XtraMessageBox.Show( args );
	}

	public static void Error( IWin32Window? owner, string message, bool smartTextWrap = false )
	{
		// SmartTextWrap is a static setting on XtraMessageBox, so the value given here stays in
		// effect for boxes shown after this one.
		XtraMessageBox.SmartTextWrap = smartTextWrap;
		XtraMessageBox.Show( owner, message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error );
	}

	public static void ErrorWithHyperlink( IWin32Window? owner, string message, bool smartTextWrap = false )
	{
		var args = new XtraMessageBoxArgs
		{
			Owner = owner,
			Text = message,
			Caption = "Error",
			Buttons = [ DialogResult.OK ],
			Icon = MessageBoxIconToIcon( MessageBoxIcon.Error ),
			AllowHtmlText = DefaultBoolean.True
		};

		args.HyperlinkClick += ( _, e ) =>
		{
			Process.Start( new ProcessStartInfo( e.Link )
			{
				UseShellExecute = true
			} );
		};

		// Set before showing so this box wraps as requested.
		XtraMessageBox.SmartTextWrap = smartTextWrap;
		XtraMessageBox.Show( args );
	}

	public static void Information( IWin32Window? owner, string message )
	{
		XtraMessageBox.Show( owner, message, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information );
	}

	public static void Warning( IWin32Window? owner, string message )
	{
		XtraMessageBox.Show( owner, message, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning );
	}

	public static void WarningWithHyperlink( IWin32Window? owner, string message, bool smartTextWrap = false )
	{
		var args = new XtraMessageBoxArgs
		{
			Owner = owner,
			Text = message,
			Caption = "Warning",
			Buttons = [ DialogResult.OK ],
			Icon = MessageBoxIconToIcon( MessageBoxIcon.Warning ),
			AllowHtmlText = DefaultBoolean.True
		};

		args.HyperlinkClick += ( _, e ) =>
		{
			Process.Start( new ProcessStartInfo( e.Link )
			{
				UseShellExecute = true
			} );
		};

		XtraMessageBox.Show( args );
	}

	/// <summary>
	/// Maps to the system icon shown by the args-based boxes: Warning becomes Exclamation, and any
	/// value not listed, such as None, falls back to Information.
	/// </summary>
	private static Icon MessageBoxIconToIcon( MessageBoxIcon icon ) =>
		icon switch
		{
			MessageBoxIcon.Error => SystemIcons.Error,
			MessageBoxIcon.Warning => SystemIcons.Exclamation,
			MessageBoxIcon.Information => SystemIcons.Information,
			MessageBoxIcon.Question => SystemIcons.Question,
			_ => SystemIcons.Information
		};
}
