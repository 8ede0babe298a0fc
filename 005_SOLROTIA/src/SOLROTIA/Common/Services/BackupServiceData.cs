/*
 * Pairs each managed Windows service with its process name, both read from Globals.
 * ServiceOperations passes ServiceName to ServiceController, and uses ProcessName to find or kill
 * the process when a stop does not finish.
 */
namespace SOLROTIA.Common.Services
{
    internal abstract class ServiceData
    {
        public abstract string ProcessName
        {
            get;
        }

        public abstract string ServiceName
        {
            get;
        }
    }

    internal class BackupServiceData : ServiceData
    {
        public override string ProcessName
        {
            get { return Globals.BackupProcessName; }
        }

        public override string ServiceName
        {
            get { return Globals.BackupServiceName; }
        }
    }

    internal class UpdateServiceData : ServiceData
    {
        public override string ProcessName
        {
            get { return Globals.UpdateProcessName; }
        }

        public override string ServiceName
        {
            get { return Globals.UpdateServiceName; }
        }
    }
}
