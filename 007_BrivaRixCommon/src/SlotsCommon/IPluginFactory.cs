using Slots.Common.Lobby.Model.Games;

namespace Slots.Common
{
    /// <summary>
    /// What the lobby and the stages ask of the factory that makes a machine's game.
    /// </summary>
    public interface IPluginFactory
    {
        /// <summary>
        /// The machine's name as players see it.
        /// </summary>
        string GetSlotName(int gameSubTypeId);

        /// <summary>
        /// Whether this client plays the machine (else the player is sent to update it).
        /// </summary>
        bool IsSlotSupported(GameSubType gameInfo);

        /// <summary>
        /// Whether the factory holds the machine: a slot factory as a slot game of its own (a slot
        /// stage plays it), a plugin factory as a plugin (a plugin stage hosts it).
        /// </summary>
        bool ContainsSlotGame(GameSubType gameInfo);
    }
}
