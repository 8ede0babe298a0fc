namespace SOLROTIA.Common.Business.Service
{
	/// <summary>
	/// The keys of an installation's encryption configuration, as the import steps receive them.
	/// </summary>
	public interface IEncryptionProviderConfig
	{
	}
}
