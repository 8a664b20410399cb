using System;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using Slots.Common.Exceptions;

namespace Slots.Common.Network
{
    /// <summary>
    /// Posts through one shared HttpClient, which goes through the system's proxy settings. A
    /// status other than success throws HttpException; no connection or a timeout throws what
    /// HttpClient throws.
    /// </summary>
    public class HttpRequestProcessor : IHttpRequestProcessor
    {
        private static readonly HttpClient Client = new HttpClient { Timeout = TimeSpan.FromSeconds(30) };

        public async Task<string> PostJsonAsync(string uri, string json)
        {
            using (var content = new StringContent(json, Encoding.UTF8, "application/json"))
            using (var response = await Client.PostAsync(uri, content).ConfigureAwait(false))
            {
                if (!response.IsSuccessStatusCode)
                    throw new HttpException(string.Format("{0} answered {1}", uri, (int)response.StatusCode));
                return await response.Content.ReadAsStringAsync().ConfigureAwait(false);
            }
        }
    }
}
