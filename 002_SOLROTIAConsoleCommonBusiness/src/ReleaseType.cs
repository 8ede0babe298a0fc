namespace SOLROTIA.Console.Common.Business
{
    /// <summary>
    /// Release channel of the downloadable packages. The channels are Current, Beta and LTS; the
    /// other names are aliases that callers use for the same channels.
    /// </summary>
    public enum ReleaseType
    {
        Current = 0,
        Beta = 1,
        LTS = 2,

        Latest = Current,
        Release = Current,
        stable = Current,
        GATag = Current,
        ExtendedMaintenance = LTS
    }
}
