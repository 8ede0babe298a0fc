/*
 * Reports a failed validation. It defaults to InvalidData with an empty message, and each other
 * constructor runs the default first, then overrides the result or message it receives.
 */
using SOLROTIA.Cli.ApiWrapper.Enums;

namespace SOLROTIA.Cli.ApiWrapper.Models.Results
{
	public class ValidationErrorEntity : BaseResultEntity
	{
		#region Constructors

		public ValidationErrorEntity()
		{
			ErrorMessage = string.Empty;
			Result = SaveResult.InvalidData;
		}

		public ValidationErrorEntity(string errorMessage)
			: this()
		{
			Result = SaveResult.InvalidData;
			ErrorMessage = errorMessage;
		}

		/// <summary>
		/// Lets a caller report a code other than InvalidData while the message stays empty.
		/// </summary>
		public ValidationErrorEntity(SaveResult result)
			: this()
		{
			Result = result;
		}

		public ValidationErrorEntity(SaveResult result, string errorMessage)
			: this()
		{
			Result = result;
			ErrorMessage = errorMessage;
		}

		#endregion
	}
}
