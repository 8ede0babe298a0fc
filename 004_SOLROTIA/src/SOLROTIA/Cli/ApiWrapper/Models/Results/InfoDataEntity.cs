/*
 * Wraps a single payload of type T together with the status fields inherited from SaveInfoEntity.
 * None of these constructors chains to a specific base constructor, so the parameterless
 * SaveInfoEntity constructor first sets the result to Unknown with an empty message. Each
 * constructor then overwrites the fields it is given.
 */
namespace SOLROTIA.Cli.ApiWrapper.Models.Results
{
	using Enums;

	public class InfoDataEntity<T> : SaveInfoEntity
	{
		#region Constructors

		public InfoDataEntity()
		{
		}

		/// <summary>
		/// Passing only data marks the result as Success.
		/// </summary>
		public InfoDataEntity(T data, bool? exists = null)
			: this(data, SOLROTIA.Cli.ApiWrapper.Enums.SaveResult.Success, exists)
		{
		}

		public InfoDataEntity(SOLROTIA.Cli.ApiWrapper.Enums.SaveResult result)
		{
			Result = result;
		}

		/// <summary>
		/// Copies only Result and ErrorMessage. Detailed error fields and Exists keep their values
		/// from base construction, whereas InfoMultipleDataEntity chains to base(result).
		/// </summary>
		public InfoDataEntity(BaseResultEntity baseResult)
		{
			Result = baseResult.Result;
			ErrorMessage = baseResult.ErrorMessage;
		}

		public InfoDataEntity(T data, SOLROTIA.Cli.ApiWrapper.Enums.SaveResult result, bool? exists = null)
		{
			Data = data;
			Result = result;
			Exists = exists;
		}

		public InfoDataEntity(T data, BaseResultEntity result)
		{
			Result = result.Result;
			ErrorMessage = result.ErrorMessage;
			Data = data;
		}

		#endregion

		public T Data { get; set; }
	}
}
