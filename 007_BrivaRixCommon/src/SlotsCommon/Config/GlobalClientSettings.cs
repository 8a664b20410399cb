using System;
using System.Net.Http;
using System.Threading.Tasks;
using NLog;
using ServiceStack.Text;
using Slots.Common.Network;

namespace Slots.Common.Config
{
    /// <summary>
    /// Settings the server publishes for every client, read once before login. Until they are read,
    /// or when they cannot be, every switch is off.
    /// </summary>
    public class GlobalClientSettings
    {
        private static readonly Logger Log = LogManager.GetCurrentClassLogger();
        private readonly IUriResolver _uriResolver;

        public GlobalClientSettings(IUriResolver uriResolver)
        {
            _uriResolver = uriResolver;
        }

        public bool IsPerionEnabled { get; private set; }

        public async Task Initialize()
        {
            try
            {
                using (var client = new HttpClient())
                {
                    var settings = JsonObject.Parse(await client.GetStringAsync(_uriResolver.GetGlobalClientSettingsUri()));
                    IsPerionEnabled = settings.Get<bool>("IsPerionEnabled");
                }
            }
            catch (Exception e)
            {
                Log.WarnException("Global client settings unreadable", e);
            }
        }
    }
}
