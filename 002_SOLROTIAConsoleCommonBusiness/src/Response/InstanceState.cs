namespace SOLROTIA.Console.Common.Business.Response
{
    /// <summary>
    /// State of an instance or of its scheduler as shown in the instance list.
    /// </summary>
    public enum InstanceState
    {
        Unknown,
        Loading,
        Ok,
        UpAndRunning,
        Offline,
        Stopped,
        AppPoolIsStopped,
        StoppedOrInvalid,
        SchedulerIsNotrunning,
        InvalidConnectionString,
        EncryptionFileMissing,
        Unauthorized,
        NotResponding,
        Error
    }
}
