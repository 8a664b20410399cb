/*
 * Contract for a bonus that asynchronously reports whether it is available or needs recovery, and
 * tries to collect it for a stage with a typed result.
 */
using System.Threading;
using System.Threading.Tasks;
using BrivaRix.Common.Stages;

namespace BrivaRix.Common.Bonuses
{
    public interface IBonus
    {
        Task<bool> IsNeedRecovery { get; }

        Task<bool> IsBonusAvailable { get; }

        Task<T> TryCollect<T>(StageBase requestedStage, CancellationToken cancellationToken = default(CancellationToken)) where T : StageResultWithException, new();
    }
}
