namespace SOLROTIA.Console.Common.Business
{
    /// <summary>
    /// How user licences are counted on an instance, as stored in its "UserLicenceTypeMode" setting.
    /// Only the default mode is named here; other stored values keep their number.
    /// </summary>
    public enum UserLicenseTypeMode
    {
        Default = 0
    }
}
