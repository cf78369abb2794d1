/*
 * Wraps HttpClient so every request goes to one base address and carries an X-Api-Key header.
 */
namespace Api
{
    using Newtonsoft.Json.Linq;
    using System;
    using System.Net.Http;
    using System.Text;
    using System.Threading.Tasks;

    internal class RestClient : HttpClient
    {
        public RestClient(string endpoint, string apiKey)
        {
            this.BaseAddress = new Uri(endpoint);
            this.DefaultRequestHeaders.Add("X-Api-Key", apiKey);
        }

        public Task<HttpResponseMessage> PostAsync(string path, JObject json)
        {
            // Serializes the JObject to a UTF-8 application/json body; the path resolves against
            // BaseAddress.
            return this.PostAsync(path, new StringContent(json.ToString(), Encoding.UTF8, "application/json"));
        }
    }
}
