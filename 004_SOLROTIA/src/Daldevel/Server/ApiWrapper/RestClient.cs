/*
 * Sends JSON requests to a REST API whose root always ends in "/api", using HttpWebRequest. Each
 * call goes through CreateRequest, which builds the URL with FormatUrl and adds the token header,
 * an optional bearer header, the shared cookie container and the default credentials.
 * PrepareBodyObject writes any body as camel-case JSON, and GetResponse turns the reply into a
 * result entity. All requests from one instance share the same cookies and TokenId, so a token set
 * after login applies to every later call. Subclasses can add headers by overriding
 * SetRequestHeaders.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Cache;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;

using SOLROTIA.Cli.ApiWrapper.Enums;
using SOLROTIA.Cli.ApiWrapper.Models.Results;

namespace Daldevel.Server.ApiWrapper
{
	public class RestClient
	{
		#region Constant(s)

		protected const string Accept = "Accept-application/json";

		protected const string Content = "text/json";

		protected const string DELETE = "DELETE";

		protected const string GET = "GET";

		protected const string PATCH = "PATCH";

		protected const string POST = "POST";

		protected const string PUT = "PUT";

		#endregion

		/// <summary>
		/// Base address which points to Daldevel Server's root API
		/// </summary>
		protected readonly string BaseAddress;

		/// <summary>
		/// One container for every request of this instance, so cookies set by the server in one
		/// reply are sent on the next call.
		/// </summary>
		protected readonly CookieContainer Cookie;

		#region Constructor(s)

		/// <summary>
		/// Sets up the client to use the specified authentication token
		/// </summary>
		/// <param name="baseAddress">Endpoint to the Daldevel Server instance</param>
		/// <param name="tokenId">Token of the serveur instance</param>
		public RestClient(string baseAddress, Guid tokenId)
		{
			TokenId = tokenId;
			Cookie = new CookieContainer();

			BaseAddress = baseAddress.TrimEnd('/');
			if (!BaseAddress.ToUpper().EndsWith("/API"))
			{
				BaseAddress += "/api";
			}
		}

		#endregion

		#region Public Property
		/// <summary>
		/// Sent unchanged as the Authorization header whenever it is not blank, so any scheme
		/// prefix must be part of the value.
		/// </summary>
		public string BearerToken { get; set; }

		#endregion

		#region Internal Property

		/// <summary>
		/// Sent as the "tokenId" header on every request; CliApiWrapper.Login replaces it with the
		/// token the server returns.
		/// </summary>
		internal Guid TokenId { get; set; }

		#endregion

		/// <summary>
		/// Builds a new settings object on each access. Property names become camel case, and nulls
		/// and default values are left out, so a bool property set to false does not appear in the
		/// body.
		/// </summary>
		protected static JsonSerializerSettings JsonSerializerSettings
		{
			get
			{
				return new JsonSerializerSettings
				{
					ContractResolver = new CamelCasePropertyNamesContractResolver(),
					DefaultValueHandling = DefaultValueHandling.Ignore,
					NullValueHandling = NullValueHandling.Ignore,
				};
			}
		}
		/// <summary>
		/// HttpWebRequest throws WebException for error status codes, so only replies that arrive
		/// reach the checks below. A null stream gives an error result carrying the status
		/// description. A body containing "Unexpected exception" anywhere is thrown as
		/// WebException. A body that is not valid JSON, such as an HTML page, becomes a
		/// WebApiRedirectToLogin result.
		/// </summary>
		protected static T GetResponse<T>(HttpWebRequest request) where T : BaseResultEntity, new()
		{
			using (var response = (HttpWebResponse)request.GetResponse())
			{
				var stream = response.GetResponseStream();
				if (stream == null)
				{
					return new T
					{
						Result = SaveResult.Error,
						ErrorMessage = response.StatusDescription
					};
				}

				string content = ReadResponse(stream);
				if (content != null && content.Contains("Unexpected exception"))
				{
					throw new WebException("Unexpected exception");
				}

				T result;
				try
				{
					result = JsonConvert.DeserializeObject<T>(content);
				}
				catch (JsonReaderException)
				{
					return new T
					{
						Result = SaveResult.WebApiRedirectToLogin
					};
				}

				return result;
			}
		}

		/// <summary>
		/// Only builds the request; nothing goes over the network until a caller asks for the
		/// request stream or the response. SetRequestHeaders runs after the standard headers, so an
		/// override can add to them.
		/// </summary>
		protected HttpWebRequest CreateRequest(string apiUrl, string verb)
		{
			apiUrl = FormatUrl(apiUrl);

			var request = (HttpWebRequest)WebRequest.Create(apiUrl);

			request.ContentType = Content;
			request.Accept = Accept;
			request.Method = verb;
			request.Headers.Add("tokenId", TokenId.ToString());
			if (!string.IsNullOrWhiteSpace(BearerToken))
			{
				request.Headers.Add("Authorization", BearerToken);
			}
			SetRequestHeaders(request);
			request.AutomaticDecompression = DecompressionMethods.GZip | DecompressionMethods.Deflate;
			request.CookieContainer = Cookie;
			request.Credentials = CredentialCache.DefaultCredentials;

			return request;
		}

		protected DeleteInfoEntity DeleteRequest(string apiUrl)
		{
			return GetResponse<DeleteInfoEntity>(CreateRequest(apiUrl, DELETE));
		}

		protected string FormatUrl(string url)
		{
			// Must be paranoiac about urls
			if (string.IsNullOrEmpty(url))
			{
				return BaseAddress;
			}

			url = url.TrimEnd('/');

			if (!url.StartsWith("/"))
			{
				url = "/" + url;
			}

			return BaseAddress + url;
		}

		/// <summary>
		/// The body is written and its stream closed before GetResponse is called, because
		/// HttpWebRequest needs the body finished before it can read the reply. The same order
		/// holds in every method below that sends a body.
		/// </summary>
		protected InfoDataEntity<K> GetInfoDataFromBodyRequest<T, K>(string apiUrl, T postObject) where T : class
		{
			var request = CreateRequest(apiUrl, POST);
			using (var writer = new StreamWriter(request.GetRequestStream()))
			{
				PrepareBodyObject(postObject, writer);
			}

			return GetResponse<InfoDataEntity<K>>(request);
		}

		protected InfoDataEntity<T> GetInfoDataRequest<T>(string apiUrl)
		{
			return GetResponse<InfoDataEntity<T>>(CreateRequest(apiUrl, GET));
		}

		protected InfoMultipleDataEntity<T> GetInfoMultipleDataRequest<T>(string apiUrl)
		{
			return GetResponse<InfoMultipleDataEntity<T>>(CreateRequest(apiUrl, GET));
		}

		protected InfoMultipleDataEntity<K> GetInfoMultipleFromBodyDataRequest<T, K>(string apiUrl, T postObject) where T : class
		{
			var request = CreateRequest(apiUrl, POST);
			using (var writer = new StreamWriter(request.GetRequestStream()))
			{
				PrepareBodyObject(postObject, writer);
			}

			return GetResponse<InfoMultipleDataEntity<K>>(request);
		}

		/// <summary>
		/// Returns the bytes of the reply as they are, with no JSON parsing and no "Unexpected
		/// exception" check. It returns null if the response has no stream.
		/// </summary>
		protected byte[] GetRawData(string apiUrl)
		{
			using (var response = (HttpWebResponse)CreateRequest(apiUrl, GET).GetResponse())
			{
				return ReadCompleteStream(response.GetResponseStream());
			}
		}

		/// <summary>
		/// Returns the raw response rather than a result entity, so the caller must dispose it.
		/// </summary>
		protected HttpWebResponse PatchRequest<T>(string apiUrl, T putObject) where T : class
		{
			HttpWebRequest request = CreateRequest(apiUrl, PATCH);
			using (StreamWriter streamWriter = new StreamWriter(request.GetRequestStream()))
			{
				PrepareBodyObject<T>(putObject, streamWriter);
			}

			return (HttpWebResponse)request.GetResponse();
		}

		/// <summary>
		/// A null content is sent as an empty body. A fileName adds an inline Content-Disposition
		/// header.
		/// </summary>
		protected T PostRawData<T>(string apiUrl, byte[] content, string fileName = null) where T : SaveInfoEntity, new()
		{
			if (content == null)
			{
				content = new byte[0];
			}

			var request = CreateRequest(apiUrl, POST);
			if (!string.IsNullOrEmpty(fileName))
			{
				request.Headers.Add("Content-Disposition", string.Format("inline; filename={0}", fileName));
			}

			using (var writer = new BinaryWriter(request.GetRequestStream()))
			{
				writer.Write(content);
			}

			return GetResponse<T>(request);
		}

		/// <summary>
		/// With a null body, PrepareBodyObject writes nothing, so the POST goes out with an empty
		/// body.
		/// </summary>
		protected SaveInfoEntity PostRequest(string apiUrl)
		{
			return PostRequest<object, SaveInfoEntity>(apiUrl, null);
		}

		protected SaveInfoEntity PostRequest<T>(string apiUrl, T postObject) where T : class
		{
			return PostRequest<T, SaveInfoEntity>(apiUrl, postObject);
		}

		protected U PostRequest<T, U>(string apiUrl, T postObject)
			where T : class
			where U : SaveInfoEntity, new()
		{
			HttpWebRequest request = CreateRequest(apiUrl, POST);
			using (StreamWriter writer = new StreamWriter(request.GetRequestStream()))
			{
				PrepareBodyObject(postObject, writer);
			}

			return GetResponse<U>(request);
		}

		protected InfoMultipleDataEntity<K> PutInfoMultipleFromBodyDataRequest<T, K>(string apiUrl, T postObject) where T : class
		{
			var request = CreateRequest(apiUrl, PUT);
			using (var writer = new StreamWriter(request.GetRequestStream()))
			{
				PrepareBodyObject(postObject, writer);
			}

			return GetResponse<InfoMultipleDataEntity<K>>(request);
		}

		protected SaveInfoEntity PutRequest(string apiUrl)
		{
			return PutRequest<object, SaveInfoEntity>(apiUrl, null);
		}

		protected SaveInfoEntity PutRequest<T>(string apiUrl, T putObject) where T : class
		{
			return PutRequest<T, SaveInfoEntity>(apiUrl, putObject);
		}

		protected U PutRequest<T, U>(string apiUrl, T putObject)
			where T : class
			where U : SaveInfoEntity, new()
		{
			HttpWebRequest request = CreateRequest(apiUrl, PUT);
			using (StreamWriter writer = new StreamWriter(request.GetRequestStream()))
			{
				PrepareBodyObject(putObject, writer);
			}

			return GetResponse<U>(request);
		}

		/// <summary>
		/// Hook that does nothing by default; it is called once per request after the token and
		/// bearer headers are set.
		/// </summary>
		protected virtual void SetRequestHeaders(HttpWebRequest webRequest)
		{
		}

		/// <summary>
		/// A null object leaves the request body empty. Otherwise the JSON is written, flushed and
		/// the writer closed, which also closes the request stream.
		/// </summary>
		private static void PrepareBodyObject<T>(T bodyObject, StreamWriter streamWriter) where T : class
		{
			if (bodyObject == null)
			{
				return;
			}

			// prepare the body JSON obect:
			var content = JsonConvert.SerializeObject(bodyObject, JsonSerializerSettings);

			streamWriter.Write(content);
			streamWriter.Flush();
			streamWriter.Close();
		}

		/// <summary>
		/// Copies the stream in 16 KB chunks until Read returns 0, then returns the collected
		/// bytes.
		/// </summary>
		private static byte[] ReadCompleteStream(Stream input)
		{
			if (input == null)
			{
				return null;
			}

			byte[] buffer = new byte[16 * 1024];
			using (MemoryStream ms = new MemoryStream())
			{
				int read;
				while ((read = input.Read(buffer, 0, buffer.Length)) > 0)
				{
					ms.Write(buffer, 0, read);
				}
				return ms.ToArray();
			}
		}

		/// <summary>
		/// Disposing the reader also closes the response stream it wraps.
		/// </summary>
		private static string ReadResponse(Stream stream)
		{
			string content;
			using (var reader = new StreamReader(stream))
			{
				content = reader.ReadToEnd();
			}

			return content;
		}
	}
}
