/*
 * Wraps an array payload of T with SaveInfoEntity status fields. Constructors that receive a
 * BaseResultEntity chain to base(result) to copy its six fields.
 */
namespace SOLROTIA.Cli.ApiWrapper.Models.Results
{
	using Enums;

	public class InfoMultipleDataEntity<T> : SaveInfoEntity
	{
		#region Constructors

		public InfoMultipleDataEntity()
		{
		}

		public InfoMultipleDataEntity(BaseResultEntity result)
			: base(result)
		{
		}

		public InfoMultipleDataEntity(T[] data, BaseResultEntity result)
			: base(result)
		{
			// A null array becomes an empty one, so Data is non-null here. The parameterless
			// constructor leaves Data null.
			if (data == null)
				data = new T[0];

			Data = data;
		}

		public InfoMultipleDataEntity(T[] data, SaveResult result)
		{
			if (data == null)
				data = new T[0];

			Data = data;
			Result = result;
		}

		public InfoMultipleDataEntity(T[] data)
			: this(data, SaveResult.Success)
		{
		}

		#endregion

		public T[] Data { get; set; }
	}
}
