/*
 * Places three shortcut files in a fixed subfolder of the all-users Start Menu Programs folder,
 * writing each from bytes held in StartMenuResources. Existing files are left untouched, so
 * repeated calls only fill in what is missing.
 */
using System;
using System.IO;
using System.Text;
using System.Runtime.InteropServices;
using SOLROTIA.Common.Computer;

namespace SOLROTIA.Common.StartMenu
{
	public static class StartMenuHelper
	{
        const string ControlCenterFileName = "Control Center.lnk";
        const string MyAccountFileName = "My Account.url";
        const string SupportFileName = "Support.url";

		enum CSIDL
		{
			COMMON_STARTMENU = 0x0016,  // All Users\Start Menu
			COMMON_PROGRAMS = 0x0017   // All Users\Start Menu\Programs
		}

		[DllImport("shell32.dll")]
		static extern bool SHGetSpecialFolderPath(IntPtr hwndOwner, StringBuilder lpszPath, CSIDL nFolder, bool fCreate);

		/// <summary>
		/// On a 64-bit platform, as reported by OSVersionDetector, the x64 Control Center shortcut
		/// is written, otherwise the x86 one; My Account and Support are the same on both.
		/// </summary>
		public static void AddItems()
		{
	        if(OSVersionDetector.GetPlatform() == OSVersionDetector.Platform.X64)
	        {
                AddItem(ControlCenterFileName, StartMenuResources.Control_Center_x64);
	        }
	        else
	        {
				AddItem(ControlCenterFileName, StartMenuResources.Control_Center_x86);
	        }

            AddItem(MyAccountFileName, StartMenuResources.My_Account);
            AddItem(SupportFileName, StartMenuResources.Support);
		}

        /// <summary>
        /// Creates the folder if needed and writes the bytes raw to a new file; a file already
        /// present under that name is not replaced, even if its contents differ.
        /// </summary>
        private static void AddItem(string fileName, byte[] linkBytes )
        {
			string startMenuFolder = GetStartMenuFolder();
			string finalFile = Path.Combine(startMenuFolder, fileName);

			if (!File.Exists(finalFile))
			{
				if( !Directory.Exists(startMenuFolder))
				{
					Directory.CreateDirectory(startMenuFolder);
				}
                using (FileStream fs = File.Create(finalFile))
                {
                    fs.Write(linkBytes, 0, linkBytes.Length);
                }
			}
		}


		static string GetStartMenuFolder()
		{
            return GetAllUsersStartMenuDirectory() + "\\Digital Lifeboat";
		}

		/// <summary>
		/// Asks shell32 for the common Programs folder with fCreate false, so the folder is not
		/// created if missing; the path is read back from the 255-character buffer.
		/// </summary>
		static string GetAllUsersStartMenuDirectory()
		{
			StringBuilder sb = new StringBuilder(255);
			SHGetSpecialFolderPath(IntPtr.Zero, sb, CSIDL.COMMON_PROGRAMS, false);
			return sb.ToString();
		}
	}
}
