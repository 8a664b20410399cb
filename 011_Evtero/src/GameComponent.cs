using System;
using System.Collections.Generic;
using Evtero.Actions;

namespace Evtero
{
    /// <summary>
    /// A part of the game that is initialized once it is in the game, updated while Active, and
    /// holds named actions that content or code start on it.
    /// </summary>
    public abstract class GameComponent : ReflectComponent, IUpdateable, IDisposable
    {
        readonly Dictionary<FastString, AbstractIntervalAction> actions = new Dictionary<FastString, AbstractIntervalAction>();
        readonly Game game;
        bool active = true;
        int updateOrder;

        /// <summary>Only for making the class's property and method maps.</summary>
        protected GameComponent()
        {
        }

        protected GameComponent(Game game)
        {
            this.game = game;
        }

        public Game Game
        {
            get { return game; }
        }

        public Dictionary<FastString, AbstractIntervalAction> Actions
        {
            get { return actions; }
        }

        /// <summary>The name the component is looked up by; null for none.</summary>
        public FastString Id { get; set; }

        public bool Active
        {
            get { return active; }
            set
            {
                if (active != value)
                {
                    active = value;
                    OnActiveChanged(this);
                }
            }
        }

        public int UpdateOrder
        {
            get { return updateOrder; }
            set
            {
                if (updateOrder != value)
                {
                    updateOrder = value;
                    if (UpdateOrderChanged != null)
                        UpdateOrderChanged(this);
                }
            }
        }

        public bool IsInitialized { get; private set; }

        public bool IsDisposed { get; private set; }

        public event Action<IUpdateable> ActiveChanged;

        public event Action<IUpdateable> UpdateOrderChanged;

        public virtual void Initialize()
        {
            IsInitialized = true;
        }

        public virtual void Deinitialize()
        {
            IsInitialized = false;
        }

        public virtual void Update(GameTime time)
        {
        }

        protected virtual void OnActiveChanged(IUpdateable component)
        {
            if (ActiveChanged != null)
                ActiveChanged(component);
        }

        protected override void RegisterProperties(PropertyMap map)
        {
            map.Register<GameComponent, FastString>("Id", (o, v) => o.Id = v, o => o.Id, null);
            map.Register<GameComponent, bool>("Active", (o, v) => o.Active = v, o => o.Active, true);
            map.Register<GameComponent, int>("UpdateOrder", (o, v) => o.UpdateOrder = v, o => o.UpdateOrder, 0);
            base.RegisterProperties(map);
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>An initialized component is deinitialized first.</summary>
        protected virtual void Dispose(bool disposing)
        {
            if (IsDisposed)
                return;
            if (disposing && IsInitialized)
                Deinitialize();
            IsDisposed = true;
        }
    }
}
