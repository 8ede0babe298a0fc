/*
 * Runs a console command inside a FrmCommandRunner centered on its parent and returns the exit
 * code and output as a CommandOutput. The form is disposed once the run completes.
 */
using SOLROTIA.Console.UI.Form;
using SOLROTIA.Console.UI.Models;
using System;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace SOLROTIA.Console.UI.Helper;

public class UICommandRunner
{
	public static async Task<CommandOutput> Run( IConsoleCommand command, bool closeOnSuccess = true  )
	{
		using var frmCommandRunner = new FrmCommandRunner
		{
			StartPosition = FormStartPosition.CenterParent
		};

		var exitCode = await frmCommandRunner.Run( command, closeOnSuccess );

		return new CommandOutput
		{
			ExitCode = exitCode.Item1,
			Output = exitCode.Item2,
		};
	}
}
