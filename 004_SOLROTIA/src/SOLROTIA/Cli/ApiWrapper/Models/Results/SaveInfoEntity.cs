/*
 * Base result type that pairs a SaveResult with error details. Its constructors chain through one
 * another. For example, (result, errorID, errorMessage) runs (result, errorID), which runs
 * (result); that sets an empty message, which is then replaced by errorMessage.
 */
using SOLROTIA.Cli.ApiWrapper.Enums;

namespace SOLROTIA.Cli.ApiWrapper.Models.Results
{
	public class SaveInfoEntity : BaseResultEntity
	{
		#region Constructors

		/// <summary>
		/// With no arguments, the result is Unknown and the message is empty.
		/// </summary>
		public SaveInfoEntity()
			: this(SaveResult.Unknown, string.Empty)
		{
		}

		/// <summary>
		/// A message-only construction always means failure: the result is set to Error, then the
		/// message replaces the empty one that constructor set.
		/// </summary>
		public SaveInfoEntity(string errorMessage)
			: this(SaveResult.Error)
		{
			ErrorMessage = errorMessage;
		}


		/// <summary>
		/// Copies all six status fields, so wrappers such as InfoMultipleDataEntity keep detailed
		/// errors and warnings.
		/// </summary>
		public SaveInfoEntity(BaseResultEntity result)
		{
			Result = result.Result;
			ErrorMessage = result.ErrorMessage;
			DetailedErrorID = result.DetailedErrorID;
			DetailedErrorMessage = result.DetailedErrorMessage;
			Exists = result.Exists;
			IsWarning = result.IsWarning;
		}

		public SaveInfoEntity(SaveResult result)
		{
			Result = result;
			ErrorMessage = string.Empty;
		}

		public SaveInfoEntity(SaveResult result, string errorMessage)
		{
			Result = result;
			ErrorMessage = errorMessage;
		}

		public SaveInfoEntity(SaveResult result, int errorID)
			: this(result)
		{
			DetailedErrorID = errorID;
		}

		public SaveInfoEntity(SaveResult result, int errorID, string errorMessage)
			: this(result, errorID)
		{
			ErrorMessage = errorMessage;
		}

		public SaveInfoEntity(SaveResult result, bool? exists)
			: this(result)
		{
			Exists = exists;
		}

		#endregion
	}
}
