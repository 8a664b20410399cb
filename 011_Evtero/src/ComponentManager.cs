using System;
using System.Collections.Generic;
using Evtero.Events;
using Evtero.Graphics;
using Evtero.Input;
using Evtero.Scene;

namespace Evtero
{
    /// <summary>
    /// The game's stack of scenes. It also takes the touches of the touch panel and sends them down
    /// the stack as touch events, from the top, until one is accepted or reaches an object that
    /// lets none through (see <see cref="Mode"/>).
    /// </summary>
    public class ComponentManager : IComponentManager, ITouchListener
    {
        struct Entry
        {
            public SceneObject SceneObject;
            public ComponentOption Option;
        }

        readonly Game game;
        readonly List<Entry> entries = new List<Entry>();

        public ComponentManager(Game game)
        {
            this.game = game;
        }

        /// <summary>
        /// Puts the object on top, active: one taken off with LeaveWithInactiveStatus (the slot
        /// stage's screen, which the stage keeps for its next machine) runs again.
        /// </summary>
        public void Add(SceneObject sceneObject, ComponentOption option = null)
        {
            int i = IndexOf(sceneObject);
            if (i >= 0)
                entries.RemoveAt(i);
            entries.Add(new Entry { SceneObject = sceneObject, Option = option ?? new ComponentOption() });
            if (!sceneObject.IsInitialized)
                sceneObject.Initialize();
            sceneObject.Active = true;
        }

        public bool Remove(SceneObject sceneObject, ComponentRemoveMode mode = ComponentRemoveMode.Deinitialize)
        {
            int i = IndexOf(sceneObject);
            if (i < 0)
                return false;
            entries.RemoveAt(i);
            SceneObject.Detached(sceneObject, mode);
            return true;
        }

        public bool Contains(SceneObject sceneObject)
        {
            return IndexOf(sceneObject) >= 0;
        }

        public SceneObject RemoveTop(ComponentRemoveMode mode = ComponentRemoveMode.Deinitialize)
        {
            var top = Top();
            if (top != null)
                Remove(top, mode);
            return top;
        }

        public void RaiseToTop(SceneObject sceneObject)
        {
            int i = IndexOf(sceneObject);
            if (i >= 0)
            {
                var entry = entries[i];
                entries.RemoveAt(i);
                entries.Add(entry);
            }
        }

        public SceneObject Top()
        {
            return entries.Count > 0 ? entries[entries.Count - 1].SceneObject : null;
        }

        /// <summary>Updates the active objects, the bottom one first.</summary>
        internal void Update(GameTime time)
        {
            var all = entries.ToArray();
            for (int i = 0; i < all.Length; i++)
            {
                if (all[i].SceneObject.Active)
                    all[i].SceneObject.Update(time);
            }
        }

        /// <summary>Draws the visible objects, the bottom one first.</summary>
        internal void Draw(GameTime time, SpriteBatchManager manager)
        {
            var all = entries.ToArray();
            for (int i = 0; i < all.Length; i++)
            {
                if (all[i].SceneObject.Visible)
                    all[i].SceneObject.Draw(time, manager);
            }
        }

        /// <summary>Sends the event down the stack; returns whether an object accepted it.</summary>
        public bool SendEvent(AbstractTouchEvent e)
        {
            var all = entries.ToArray();
            for (int i = all.Length - 1; i >= 0; i--)
            {
                var option = all[i].Option;
                if (option.Mode != Mode.Display)
                {
                    all[i].SceneObject.SendEvent(e);
                    if (e.Accepted)
                        return true;
                }
                if (option.Mode == Mode.Modal || !option.Transparent)
                    break;
            }
            return false;
        }

        public void Begin(Touch begin)
        {
            SendEvent(new TouchEvent(begin));
        }

        public void Move(Touch begin, Touch move)
        {
            SendEvent(new MoveEvent(begin, move));
        }

        public void End(Touch begin, Touch up)
        {
            SendEvent(new UpEvent(begin, up));
        }

        /// <summary>ITouchListener's Cancel names no touch: the event carries none.</summary>
        public void Cancel()
        {
            SendEvent(new CancelTouchEvent(null));
        }

        int IndexOf(SceneObject sceneObject)
        {
            for (int i = 0; i < entries.Count; i++)
            {
                if (entries[i].SceneObject == sceneObject)
                    return i;
            }
            return -1;
        }
    }
}
