/*
 * Creates a power scheme for backups by running POWERCFG, with different commands on Vista and
 * later than on XP. Each step reuses one Process: it replaces the StartInfo, starts the process
 * hidden with no window and waits for it to exit before the next step, so the scheme exists before
 * later steps change it. Exit codes and output are not read, so a failing step does not stop the
 * steps after it.
 */
using System.Diagnostics;
using SOLROTIA.Common.ILogicalDriveWorkers;
using SOLROTIA.FileSystem;
using SOLROTIA.Common.Computer;

namespace SOLROTIA.Common
{
    public class PowerSettings
    {
        /// <summary>
        /// The IsAtLeastVista check picks the command syntax: dashed options on Vista and later,
        /// slashed options and a named scheme on XP.
        /// </summary>
        public static void Set()
        {
            if (LocalMachine.IsAtLeastVista)
                CreateLANVADEXPowerSettingVista7();
            else
                CreateLANVADEXPowerSettingXP();
        }

        #region WIN 7/Vista command line for power settings

        /// <summary>
        /// Copies an existing scheme under a new scheme GUID and renames the copy. It then sets the
        /// AC standby and hibernate timeouts to 0 and sets one AC value of the new scheme to 0,
        /// chosen by subgroup and setting GUID.
        /// </summary>
        static void CreateLANVADEXPowerSettingVista7()
        {
            Process npc = new Process();

            npc.StartInfo = new ProcessStartInfo(@"POWERCFG",
                "-DUPLICATESCHEME 381b4222-f694-41f0-9685-ff5bb260df2e F963E84C-4C18-4479-9ED9-4187DC0EA89C");
            npc.StartInfo.CreateNoWindow = true;
            npc.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
            npc.Start();
            npc.WaitForExit();

            npc.StartInfo = new ProcessStartInfo(@"POWERCFG",
            @"-CHANGENAME F963E84C-4C18-4479-9ED9-4187DC0EA89C ""TormeTec Optimized Backup""");
            npc.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
            npc.StartInfo.CreateNoWindow = true;
            npc.Start();
            npc.WaitForExit();
            npc.WaitForExit();

            // In POWERCFG a timeout value of 0 turns that timeout off.
            npc.StartInfo = new ProcessStartInfo(@"POWERCFG", @"-CHANGE -standby-timeout-ac 0");
            npc.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
            npc.StartInfo.CreateNoWindow = true;
            npc.Start();
            npc.WaitForExit();

            npc.StartInfo = new ProcessStartInfo(@"POWERCFG", @"-CHANGE -hibernate-timeout-ac 0");
            npc.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
            npc.StartInfo.CreateNoWindow = true;
            npc.Start();
            npc.WaitForExit();

            npc.StartInfo = new ProcessStartInfo(@"POWERCFG",
            @"-setacvalueindex F963E84C-4C18-4479-9ED9-4187DC0EA89C 4f971e89-eebd-4455-a8de-9e59040e7347 5ca83367-6e45-459f-a27b-476b1d01c936 0");
            npc.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
            npc.StartInfo.CreateNoWindow = true;
            npc.Start();
            npc.WaitForExit();
        }
        #endregion WIN 7/Vista command line for power settings

        #region XP command line for power settings

        /// <summary>
        /// Creates a named scheme, then sets its standby timeout to 0 on AC and 15 on battery, and
        /// its hibernate timeout to 0 on AC and 30 on battery; XP POWERCFG counts these in minutes.
        /// </summary>
        static void CreateLANVADEXPowerSettingXP()
        {
            Process npc = new Process();

            npc.StartInfo = new ProcessStartInfo(@"POWERCFG", @"/CREATE TormeTec");
            npc.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
            npc.StartInfo.CreateNoWindow = true;
            npc.Start();
            npc.WaitForExit();

            npc.StartInfo = new ProcessStartInfo(@"POWERCFG", @"/CHANGE TormeTec /standby-timeout-ac 0");
            npc.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
            npc.StartInfo.CreateNoWindow = true;
            npc.Start();
            npc.WaitForExit();
			npc.StartInfo = new ProcessStartInfo(@"POWERCFG", @"/CHANGE TormeTec /standby-timeout-dc 15");
			npc.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
			npc.StartInfo.CreateNoWindow = true;
			npc.Start();
			npc.WaitForExit();
            npc.StartInfo = new ProcessStartInfo(@"POWERCFG", @"/CHANGE TormeTec /hibernate-timeout-ac 0");
            npc.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
            npc.StartInfo.CreateNoWindow = true;
            npc.Start();
            npc.WaitForExit();
			npc.StartInfo = new ProcessStartInfo(@"POWERCFG", @"/CHANGE TormeTec /hibernate-timeout-dc 30");
			npc.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
			npc.StartInfo.CreateNoWindow = true;
			npc.Start();
			npc.WaitForExit();
			npc.WaitForExit();
        }
        #endregion XP command line for power settings

    }
}
