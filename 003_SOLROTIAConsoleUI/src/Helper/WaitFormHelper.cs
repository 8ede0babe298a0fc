/*
 * Wraps a SplashScreenManager that shows FrmLoader as a wait form with no parent form. Create it
 * through ShowWaitForm inside a using block; Dispose closes the form if it is visible and then
 * releases the manager.
 */
using DevExpress.XtraSplashScreen;
using System;
using SOLROTIA.Console.UI.Form.Loader;

namespace SOLROTIA.Console.UI.Helper;

public class WaitFormHelper : IDisposable
{
	private SplashScreenManager WaitManager { get; } = new SplashScreenManager( ( System.Windows.Forms.Form? )null, typeof( FrmLoader ), true, true );

	private readonly string? caption;
	private readonly string? description;

	public WaitFormHelper( string? caption, string? description = null )
	{
		this.caption = caption;
		this.description = description;
	}

	public static WaitFormHelper ShowWaitForm( string? caption, string? description = null )
	{
		var wait = new WaitFormHelper( caption, description );

		wait.ShowWaitForm();

		return wait;
	}

	public void CloseWaitForm()
	{
		if( WaitManager.IsSplashFormVisible )
		{
			WaitManager.CloseWaitForm();
		}
	}

	public void Dispose()
	{
		CloseWaitForm();

		WaitManager?.Dispose();
	}

	public void ShowWaitForm()
	{
		// A second call while the form is visible changes nothing, including caption and
		// description.
		if( WaitManager.IsSplashFormVisible )
		{
			return;
		}

		WaitManager.ShowWaitForm();

		WaitManager.SetWaitFormCaption( caption );

		// A blank description is not sent, which leaves the form's own text in place.
		if( !string.IsNullOrWhiteSpace( description ) )
		{
			WaitManager.SetWaitFormDescription( description );
		}
	}
}
