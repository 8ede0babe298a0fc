/*
 * Lists the places a connection string can be read from, with fixed numeric values.
 */
namespace SOLROTIA.Console.Common.Business.Helper.ConnectionStrings
{
	public enum ConnectionStringSource
	{
		WebConfig = 0,
		AppSettings = 1,
		Secrets = 2
	}
}
