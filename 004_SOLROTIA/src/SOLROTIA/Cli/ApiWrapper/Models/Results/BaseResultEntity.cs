/*
 * Common shape of the API's replies: error texts, an optional error ID, an existence flag and a
 * SaveResult code. IsSuccessful is true only when Result equals SaveResult.Success, and HasError
 * is always its opposite.
 */
using System.Text;

using SOLROTIA.Cli.ApiWrapper.Enums;

namespace SOLROTIA.Cli.ApiWrapper.Models.Results
{
	public class BaseResultEntity
	{
		public int? DetailedErrorID { get; set; }

		public string DetailedErrorMessage { get; set; }

		public string ErrorMessage { get; set; }

		public bool? Exists { get; set; }

		public bool HasError
		{
			get { return !IsSuccessful; }
		}

		public bool IsSuccessful
		{
			get { return Result == SaveResult.Success; }
		}

		public bool IsWarning { get; set; }

		public SaveResult Result { get; set; }

		/// <summary>
		/// A null result converts to an empty string, so it can be printed without a null check.
		/// </summary>
		public static implicit operator string(BaseResultEntity result)
		{
			if (result == null)
			{
				return string.Empty;
			}

			return result.ToString();
		}

		/// <summary>
		/// Writes each non-empty part on its own line. For example, ErrorMessage "Denied" with
		/// DetailedErrorID 5 gives "Denied", then "Detailed error ID: 5". The ID is formatted with
		/// invariant culture.
		/// </summary>
		public override string ToString()
		{
			// Assuming 1024 characters for a typical message
			StringBuilder builder = new StringBuilder(1024);

			if (!string.IsNullOrEmpty(ErrorMessage))
			{
				builder.AppendLine(ErrorMessage);
			}

			if (DetailedErrorID.HasValue)
			{
				builder.Append("Detailed error ID: ");
				builder.AppendLine(DetailedErrorID.Value.ToString(System.Globalization.CultureInfo.InvariantCulture));
			}

			if (!string.IsNullOrEmpty(DetailedErrorMessage))
			{
				builder.AppendLine(DetailedErrorMessage);
			}


			return builder.ToString();
		}
	}
}
