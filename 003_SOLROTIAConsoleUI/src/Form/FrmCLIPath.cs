/*
 * Lets the user pick a *.CLI.exe file into a read-only box and copies that text to Filename when
 * OkClick fires.
 */
using System;
using System.Windows.Forms;

namespace SOLROTIA.Console.UI.Form
{
	public partial class FrmCLIPath : Base.FrmBaseOkDialog
	{
		public string Filename;

		public FrmCLIPath()
		{
			InitializeComponent();

			HeaderText = "Daldevel Server CLI Path Selection";
			OkClick += SetSelectedPath;
		}

		void SetSelectedPath(object sender, EventArgs e)
		{
			Filename = textEditPath.Text;
			// Detaches itself, so only the first OkClick sets Filename.
			OkClick -= SetSelectedPath;
		}

		private void simpleButtonSelectPath_Click(object sender, EventArgs e)
		{
			if(openFileDialog1.ShowDialog(this) == DialogResult.OK)
			{
				textEditPath.Text = openFileDialog1.FileName;
			}
		}
	}
}
