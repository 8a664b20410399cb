/*
 * Relogs the user in either standalone or social network mode.
 */
using System.Threading.Tasks;
using BrivaRix.Common.Stages.Lobby;

namespace BrivaRix.Common.Stages
{
    /// <summary>
    /// Gets the login type.
    /// </summary>
    public interface IReloginable
    {
        /// <summary>
        /// Each mode has one overload without a ReloginTarget and one with it, and there is also a
        /// read-only ReloginTarget property.
        /// </summary>
        Task ReloginInStandaloneMode();
        Task ReloginInStandaloneMode(ReloginTarget reloginTarget);
        Task ReloginInSocialNetworkMode();
        Task ReloginInSocialNetworkMode(ReloginTarget reloginTarget);

        ReloginTarget ReloginTarget { get; }
    }
}
