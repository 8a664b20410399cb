/*
 * Extends the shared developer tools with one asynchronous command that shows the daily bonus.
 */
using System.Threading.Tasks;
using Slots.Common.DeveloperTools;

namespace BrivaRix.Common.DeveloperTools
{
    public interface IGameDevTools : IDevTools
    {
        Task ShowDailyBonus();
    }
}
