using System.Threading.Tasks;
using BrivaRix.Common.Stages.PreLobby;
using BrivaRix.Common.Stages.Slot;

namespace BrivaRix.Common.Stages
{
    /// <summary>
    /// Stage manager interface
    /// </summary>
    public interface IStageManager
    {
        /// <summary>
        /// Gets the factory.
        /// </summary>
        /// <value>
        /// The factory.
        /// </value>
        StageFactory Factory { get; }

        /// <summary>
        /// Gets the current stage.
        /// </summary>
        StageBase CurrentStage { get; }

        /// <summary>
        /// Shows the pre-lobby.
        /// </summary>
        Task PreLobby(PreLobbyStageParams parameters);

        /// <summary>
        /// Shows the slot mechine stage.
        /// </summary>
        Task SlotStage(SlotStageParams parameters);
    }
}
