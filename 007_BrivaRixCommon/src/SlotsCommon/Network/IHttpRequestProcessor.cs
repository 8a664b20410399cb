using System.Threading.Tasks;

namespace Slots.Common.Network
{
    /// <summary>
    /// Sends a request body to the server and gives back the answer's body.
    /// </summary>
    public interface IHttpRequestProcessor
    {
        Task<string> PostJsonAsync(string uri, string json);
    }
}
