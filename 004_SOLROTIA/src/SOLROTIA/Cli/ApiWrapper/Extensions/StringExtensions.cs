/*
 * Fits a string to exactly maxLength characters, padding with spaces or truncating with an
 * ellipsis.
 */
namespace SOLROTIA.Cli.ApiWrapper.Extensions
{
	public static class StringExtensions
	{
		public static string FixLength(this string data, int maxLength)
		{
			if (string.IsNullOrEmpty(data))
			{
				return " ".PadRight(maxLength);
			}
			if (data.Length <= maxLength)
			{
				return data.PadRight(maxLength);
			}
			// For example, "abcdefgh" with maxLength 5 gives "ab...". This branch needs maxLength
			// of at least 3.
			return data.Substring(0, maxLength - 3) + "...";
		}
	}
}
