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
    /// lets none through (see <see cref="Mode"/>). A touch held still while the frames run for
    /// <see cref="LongTouchEvent.Duration"/> is sent as a long touch too, once.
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
        // The touch down, if any, and the game time it came down at; held until it moves away,
        // ends or is sent as a long touch. now is the game time of the last update.
        Touch down;
        bool held;
        TimeSpan downAt;
        TimeSpan now;

        public ComponentManager(Game game)
        {
            this.game = game;
        }

        public void Add(SceneObject sceneObject, ComponentOption option = null)
        {
            int i = IndexOf(sceneObject);
            if (i >= 0)
                entries.RemoveAt(i);
            entries.Add(new Entry { SceneObject = sceneObject, Option = option ?? new ComponentOption() });
            // One taken off inactive (LeaveWithInactiveStatus, Disable) is updated again.
            sceneObject.Active = true;
            if (!sceneObject.IsInitialized)
                sceneObject.Initialize();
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
            now = time.TotalTime;
            if (held && now - downAt >= LongTouchEvent.Duration)
            {
                held = false;
                SendEvent(new LongTouchEvent(down));
            }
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
            down = begin;
            held = true;
            downAt = now;
            SendEvent(new TouchEvent(begin));
        }

        public void Move(Touch begin, Touch move)
        {
            if (Math.Abs(move.Location.X - begin.Location.X) > LongTouchEvent.Tolerance || Math.Abs(move.Location.Y - begin.Location.Y) > LongTouchEvent.Tolerance)
                held = false;
            SendEvent(new MoveEvent(begin, move));
        }

        public void End(Touch begin, Touch up)
        {
            down = null;
            held = false;
            SendEvent(new UpEvent(begin, up));
        }

        /// <summary>The touch down is cancelled: the objects under it let go.</summary>
        public void Cancel()
        {
            var begin = down;
            down = null;
            held = false;
            if (begin != null)
                SendEvent(new CancelTouchEvent(begin));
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
