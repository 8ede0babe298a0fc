/*
 * Serializes any array to JSON with camel-cased property names. Output is indented only when
 * formatted is true, and each call builds new serializer settings.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;
using System;

namespace SOLROTIA.Cli.ApiWrapper.Extensions
{
	public static class ArrayExtensions
	{
		public static string ToJSON(this Array data, bool formatted = false)
		{
			return JsonConvert.SerializeObject(data, formatted ? Formatting.Indented : Formatting.None, new JsonSerializerSettings
			{
				ContractResolver = new CamelCasePropertyNamesContractResolver()
			});
		}
	}
}
