using System;
using System.Net.Http;
using System.Threading.Tasks;
using NLog;
using ServiceStack.Text;

namespace Slots.Common.Network
{
    /// <summary>
    /// Asks the maintenance page whether the servers are down for maintenance.
    /// </summary>
    public class MaintenanceChecker
    {
        private static readonly Logger Log = LogManager.GetCurrentClassLogger();
        private readonly IUriResolver _uriResolver;

        public MaintenanceChecker(IUriResolver uriResolver)
        {
            _uriResolver = uriResolver;
        }

        /// <summary>
        /// True while the page reports maintenance, and also when it cannot be read, so the
        /// caller keeps waiting rather than retrying into a server that is not back.
        /// </summary>
        public async Task<bool> CheckMaintenanceModeAsync()
        {
            try
            {
                using (var client = new HttpClient())
                {
                    var text = await client.GetStringAsync(_uriResolver.GetMaintenanceModeUri());
                    return JsonObject.Parse(text).Get<bool>("maintenance");
                }
            }
            catch (Exception e)
            {
                Log.WarnException("Maintenance page unreadable", e);
                return true;
            }
        }
    }
}
