using System.Threading.Tasks;
using Evtero;
using Evtero.Scene;

namespace Slots.Common.Plugin
{
    /// <summary>
    /// Loads the player's own social network picture.
    /// </summary>
    public interface IUserAvatarLoader
    {
        /// <summary>
        /// The picture at the given size, or null when the player has none to show.
        /// </summary>
        Task<SpriteSceneObject> LoadAsync(Size size);
    }
}
