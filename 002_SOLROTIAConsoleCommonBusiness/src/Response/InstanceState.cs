namespace SOLROTIA.Console.Common.Business.Response
{
    /// <summary>
    /// State of an instance or of its scheduler as shown in the instance list. The instance summaries
    /// set a running and a stopped scheduler under other names than the list's images read them by.
    /// </summary>
    public enum InstanceState
    {
        Loading,
        UpAndRunning,
        Offline,
        Stopped,
        AppPoolIsStopped,
        StoppedOrInvalid,
        [System.ComponentModel.Description("Stopped")]
        SchedulerIsNotrunning,
        InvalidConnectionString,
        EncryptionFileMissing,
        Unauthorized,
        NotResponding,
        Error,

        Ok = UpAndRunning,
        Unknown = SchedulerIsNotrunning
    }
}
