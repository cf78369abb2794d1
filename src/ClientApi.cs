/*
 * Wraps one RestClient, built from the endpoint setting and the API key setting passed through
 * SecureData.DecryptString, and exposes three calls: register a printer by name, download a
 * document by uuid into a temp file, and fetch a message as JSON. The JSON calls replace any
 * failure with a generic Exception, and the original cause is discarded.
 */
namespace ePrint
{
    using Api;
    using Newtonsoft.Json.Linq;
    using System;
    using System.IO;
    using System.Net.Http;
    using System.Threading.Tasks;

    internal class ClientApi
    {
        private RestClient restClient;
        public static readonly string ENDPOINT = Properties.Settings.Default.endpoint;

        public ClientApi()
        {
            this.restClient = new RestClient(ENDPOINT, SecureData.DecryptString(Properties.Settings.Default.apiKey));
        }

        public async Task<JObject> Post_Printer(string printer)
        {
            JObject json = new JObject();
            // The request body is {"name": printer}.
            json.Add("name", printer);
            // Jak nie mamy dostępu do API to rzucamy wyjątek
            try
            {
                // The status code is not checked, so any body is parsed; a non-JSON error body
                // makes Parse throw, and the catch below replaces that error.
                HttpResponseMessage response = await this.restClient.PostAsync("api/printers", json);
                String jsonResponse = await response.Content.ReadAsStringAsync();
                return JObject.Parse(jsonResponse);
            }
            catch (Exception)
            {
                throw new Exception("Wystąpił problem z połączeniem do API");
            }
        }
        public async Task<String> Get_file(String uuid)
        {
            // A non-success status is turned into FileNotFoundException below.
            HttpResponseMessage respond = await this.restClient.GetAsync("document/" + uuid);
            if (respond.IsSuccessStatusCode)
            {
                // GetTempFileName already creates an empty file, which File.Create then
                // overwrites; the caller owns the returned path and must delete it.
                String pathTMPfile = Path.GetTempFileName();
                using Stream streamHttp = await respond.Content.ReadAsStreamAsync();
                using FileStream streamTmpFile = File.Create(pathTMPfile);
                streamHttp.Seek(0, SeekOrigin.Begin);
                streamHttp.CopyTo(streamTmpFile);
                streamHttp.Close();
                streamTmpFile.Close();
                return pathTMPfile;
            }
            else
            {
                throw new FileNotFoundException();
            }
        }
        public async Task<JObject> Get_Message()
        {
            try
            {
                HttpResponseMessage respond = await this.restClient.GetAsync("message");
                if (respond.IsSuccessStatusCode)
                {
                    String content = await respond.Content.ReadAsStringAsync();
                    return JObject.Parse(content);
                }
                throw new Exception("Wystąpił problem z z połączeniem z serwisem API");
            }
            catch (Exception)
            {
                // This also catches the exception thrown above for a non-success status and any
                // Parse error, so every failure gives the same message.
                throw new Exception("Wystąpił problem z z połączeniem z serwisem API");
            }
        }
    }

}
