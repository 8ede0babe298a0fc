/*
 * Delete reply that starts as an error with an empty message. A reply that does not set Result
 * therefore stays an error after deserialization fills the fields it does contain.
 */
using SOLROTIA.Cli.ApiWrapper.Enums;

namespace SOLROTIA.Cli.ApiWrapper.Models.Results
{
	public class DeleteInfoEntity : BaseResultEntity
	{
		public DeleteInfoEntity()
		{
			ErrorMessage = string.Empty;
			Result = SaveResult.Error;
		}

		public DeleteInfoEntity(string errorMessage) : this()
		{
			Result = SaveResult.Error;
			ErrorMessage = errorMessage;
		}

		public DeleteInfoEntity(SaveResult result) : this()
		{
			Result = result;
		}
	}
}
