/*
 * Extension methods that switch an avatar container between built-in avatars and a custom sprite.
 * A built-in avatar is chosen by posting its index as a state-machine event, and a custom one is
 * added as a child. Both paths clear state first. Clearing treats the container's first two
 * components as the built-in icon and its mask and disposes every component after them.
 */
using System.Linq;
using Evtero;
using Evtero.Scene;
using System.Globalization;

namespace BrivaRix.Common.Utils
{
    public static class BultinAvatarLoader
    {
        public static void AssingBultinAvatar(this SceneObject container, int avatarIndex, bool clearState = true)
        {
            if (clearState)
            {
                // Passing false shows the built-in icon and mask again while removing any custom
                // sprite.
                ClearState(container, false);
            }


            if (avatarIndex < 0)
            {
                avatarIndex = 0;
            }

            // Negative indexes become 0, 0 to 6 pass through, and anything above 6 wraps modulo 6,
            // so 7 becomes 1 and 12 becomes 0.
            if (avatarIndex > 6)
            {
                avatarIndex %= 6;
            };

            container.PostStateMachineEvent(avatarIndex.ToString(CultureInfo.InvariantCulture));
        }

        public static void AssingBultinAvatar(this SceneObject sceneObject, string avatarIndex, bool clearState = true)
        {
            int avatar = 0;

            // Null, blank or unparsable text selects avatar 0. A parsed negative such as "-3" is
            // clamped to 0 later.
            if (string.IsNullOrWhiteSpace(avatarIndex) || !int.TryParse(avatarIndex, out avatar))
            {
                avatar = 0;
            }

            sceneObject.AssingBultinAvatar(avatar, clearState);
        }

        public static void AssignSprite(this SceneObject container, SceneObject sprite)
        {
            // Hides the built-in parts and disposes old custom children before adding. With a null
            // sprite the container shows neither a custom nor a built-in avatar.
            ClearState(container, true);

            if (sprite != null)
            {
                container.AddChild(sprite);
            }
        }

        private static void ClearState(SceneObject container, bool hideBuiltin)
        {
            //Hide builtin icon
            container.Components.All[0].Hidden = hideBuiltin;
            //Hide builtin state mask
            container.Components.All[1].Hidden = hideBuiltin;

            //Clear custom icon
            foreach (var gameComponent in container.Components.All.Skip(2).ToArray())
            {
                // Children are disposed, not detached. The loop runs over a ToArray copy, so
                // removing children does not change the sequence being enumerated.
                container.RemoveChild(gameComponent, ComponentRemoveMode.Dispose);
            }
        }
    }
}
