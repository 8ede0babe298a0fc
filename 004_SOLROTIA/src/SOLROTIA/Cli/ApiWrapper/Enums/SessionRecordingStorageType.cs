/*
 * Lists where session recordings are kept.
 */
namespace SOLROTIA.Cli.ApiWrapper.Enums
{
	public enum SessionRecordingStorageType
	{
		Default,
		Unknown,
		Database,
		/// <summary>
		/// The explicit 3 equals its implicit position and fixes Path's value even if members above
		/// it change.
		/// </summary>
		Path = 3
	}
}
