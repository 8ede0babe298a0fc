/*
 * Serializes any object to JSON with camel-cased property names. It is compact by default; passing
 * formatted as true gives indented output, with new settings built on every call.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;

namespace SOLROTIA.Cli.ApiWrapper.Extensions
{
	public static class ObjectExtensions
	{
		public static string ToJSON(this object data, bool formatted = false)
		{
			return JsonConvert.SerializeObject(data, formatted ? Formatting.Indented : Formatting.None, new JsonSerializerSettings
			{
				ContractResolver = new CamelCasePropertyNamesContractResolver()
			});
		}
	}
}
