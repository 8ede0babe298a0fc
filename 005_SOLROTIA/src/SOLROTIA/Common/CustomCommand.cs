/*
 * Maps the custom command ReloadThrottles to the numeric code 128.
 */
namespace SOLROTIA.Common
{
    public enum CustomCommand
    {
        ReloadThrottles = 128
    }
}
