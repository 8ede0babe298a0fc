/*
 * Sends a support message with attachments to a cloud API as a JSON POST.
 * SendSupportMessageWithAttachement builds a JObject from its arguments. PostRequest serializes it
 * into a memory stream with SerializeJsonIntoStream, joins the endpoint name to CloudAPIEndpoint
 * with FormatUrl, and posts it through the HttpClient given to the constructor, throwing on a
 * non-success status.
 */
using System;
using System.Text;
using System.Threading.Tasks;
using System.Net.Http;
using Daldevel.RemoteDesktopManager.Business.Entities;
using Newtonsoft.Json.Linq;
using System.IO;
using System.Net.Http.Headers;

namespace Daldevel.Cloud.ApiWrapper
{
    public class AnonymousCloudWebClient
    {
        #region Variables

        public const string CloudAPIEndpoint = "https://cloud.vendor.example/api";
        public const string CloudEndPoint = "https://cloud.vendor.example";
        
        /// <summary>
        /// Supplied by the caller and never disposed here, so its lifetime stays with the caller.
        /// </summary>
        private readonly HttpClient httpClient;
        
        #endregion

        #region Constructors
        
        public AnonymousCloudWebClient(HttpClient httpClient)
        {
            this.httpClient = httpClient;
        }
        
        #endregion

        #region Methods

        public async Task SendSupportMessageWithAttachement(string key, string companyName, string email, string subject, string message, string
            messageDetail, string productInfo, RDMOEmailAttachment[] attachements)
        {
            var parameters = new JObject();
            parameters.Add("key", key);
            parameters.Add("companyName", companyName);
            parameters.Add("email", email);
            parameters.Add("subject", subject);
            parameters.Add("message", message);
            parameters.Add("messageDetail", messageDetail);
            parameters.Add("productInfo", productInfo);

            // A null array becomes an empty one, so the payload always carries an "attachements"
            // JSON array.
            if (attachements == null)
            {
                attachements = new RDMOEmailAttachment[0];
            }

            parameters.Add("attachements", JArray.FromObject(attachements));

            await PostRequest("sendsupportmessagewithattachement", parameters);
        }

        protected async Task PostRequest<T>(string apiUrl, T postObject) where T : class
        {
            HttpContent httpContent = null;

            try
            {
                // A null postObject posts with no body at all.
                if (postObject != null)
                {
                    var stream = new MemoryStream();

                    SerializeJsonIntoStream(postObject, stream);
                    // Serializing leaves the position at the end; rewinding lets StreamContent
                    // send the body from its first byte.
                    stream.Seek(0, SeekOrigin.Begin);

                    httpContent = new StreamContent(stream);
                    httpContent.Headers.ContentType = new MediaTypeHeaderValue("application/json");
                }

                using (var result = await httpClient.PostAsync(FormatUrl(apiUrl), httpContent))
                {
                    // Throws HttpRequestException for any non-2xx status, so callers learn of a
                    // failure only through the exception.
                    result.EnsureSuccessStatusCode();
                }
            }
            finally
            {
                httpContent?.Dispose();
            }
        }

        private static void SerializeJsonIntoStream(object value, Stream stream)
        {
            // leaveOpen is true so disposing the writer does not close the MemoryStream, which
            // PostRequest still rewinds and uploads; UTF8Encoding(false) writes no byte-order
            // mark.
            using (var sw = new StreamWriter(stream, new UTF8Encoding(false), 1024, true))
            using (var jtw = new Newtonsoft.Json.JsonTextWriter(sw) { Formatting = Newtonsoft.Json.Formatting.None })
            {
                var js = new Newtonsoft.Json.JsonSerializer();
                js.Serialize(jtw, value);
                jtw.Flush();
            }
        }

        private string FormatUrl(string url)
        {
            var baseUrl = CloudAPIEndpoint.TrimEnd('/');
            // Slashes are trimmed from both sides so exactly one joins the parts:
            // "/sendsupportmessagewithattachement/" gives CloudAPIEndpoint +
            // "/sendsupportmessagewithattachement", while null, empty or "/" gives the base alone.
            var endpoint = (url ?? string.Empty).Trim('/');
            if (string.IsNullOrEmpty(endpoint))
            {
                return baseUrl;
            }

            return baseUrl + "/" + endpoint;
        }
        
        #endregion
    }
}
