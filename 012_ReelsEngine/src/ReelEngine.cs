/*
 * Runs a reel-based slot display on an entity engine. It converts public commands into per-frame
 * units for a CommandSystem and passes system notifications back out as its own events. The
 * constructor builds the internal config first, then the per-reel counters, then the systems, then
 * one entity per reel cell. Entities are written into AfterBrakingSystem.EntitiesCache, so the
 * systems must already exist. Bitmasks record which reels are still moving or accelerating, and
 * all-reels events fire when a mask empties. Update forwards each frame to the engine, which runs
 * the systems.
 */
namespace ReelsEngine
{
    using System;
    using System.Collections.Generic;
    using Evtero;
    using Evtero.Entities;
    using ReelsEngine.Systems;
    using ReelsEngine.ReelsSceneObjects;
    using ReelsEngine.Components;

    public class ReelEngine : IUpdateable
    {
        protected UpdateRenderSystem renderSystem;
        protected CommandSystem commandSystem;
        protected AfterBrakingSystem afterBrakingSystem;
        protected AnimationSystem animationSystem;
        protected BrakingSystem brakingSystem;
        protected AcceleratingSystem accelerationSystem;
        protected MovementSystem movementSystemSystem;
        protected PortalSystem portalSystem;
        protected SymbolPlacementSystem placmentSystem;
        protected BrakingCalculationSystem brakingCalculationSystem;

        public event Action<int> ReelStoped;
        public event Action SlotsStoped;
        public event Action<int> ReelAccelerated;
        public event Action SlotsAccelerated;
        public event Action<Evtero.Entities.Entity> EntityAccelerated;
        public event Action<Evtero.Entities.Entity> EntityStoped;
        public event Action<Evtero.Entities.Entity> AnimationStarted;
        public event Action<Evtero.Entities.Entity> AnimationStopped;

        #region private vars
        private bool active;
        private int updateOrder;
        protected Engine engine;
        protected IIconEnumerator iconEnumerator;
        private IIconModel iconModel;
        protected IReelsConfig config;
        private InternalReelsConfig internalConfig;
        private IReelsIconsObject iconRenderObject;
        private IReelsIconsObject animIconRenderObject;

        /// <summary>
        /// One bit per reel index (bit n for reel n). Start sets the bit and OnReelStoped clears
        /// it, so a non-zero value means some started reel has not yet reported a stop.
        /// </summary>
        private int reelStopMask;
        /// <summary>
        /// Same bit layout as reelStopMask. Start sets the bit and OnReelAccelerated clears it.
        /// </summary>
        private int reelAccelerateMask;
        /// <summary>
        /// Holds a counter per reel, not a bitmask. It counts DirectionChange reports from that
        /// reel's entities and returns to 0 once it reaches LineCount.
        /// </summary>
        private int[] entityVelocityChangeMask;
        #endregion

        /// <summary>
        /// Starts with an empty handler, so OnReelDirectionChange can invoke it without the null
        /// check the other events need.
        /// </summary>
        public event Action<int> ReelDirectionChange = reel => { };

        public ReelEngine(Game game, IReelsIconsObject iconRenderObject, IReelsIconsObject animIconRenderObject, IIconModel iconModel, IReelsConfig config, IIconEnumerator iconEnumerator)
        {
            this.iconModel = iconModel;
            this.config = config;
            this.iconEnumerator = iconEnumerator;
            this.iconRenderObject = iconRenderObject;
            this.animIconRenderObject = animIconRenderObject;

            this.engine = new Engine(game, 21);
            // Must run before the array below, which is sized from internalConfig.ReelCount. A
            // subclass overriding this must still assign internalConfig.
            this.CreateInternalConfig(config);

            this.entityVelocityChangeMask = new int[this.internalConfig.ReelCount];

            this.CreateSystems();
            // Must follow CreateSystems, because CreateEntities stores each entity in
            // afterBrakingSystem.EntitiesCache.
            this.CreateEntities();
        }

        protected virtual void CreateInternalConfig(IReelsConfig config)
        {
            this.internalConfig = new InternalReelsConfig(config);
        }

        public virtual InternalReelsConfig InternalConfig
        {
            get { return internalConfig; }
            set { internalConfig = value; }
        }

        public IReelsIconsObject IconRenderObject
        {
            get { return iconRenderObject; }
        }

        public IReelsIconsObject AnimationIconRenderObject
        {
            get { return animIconRenderObject; }
        }

        public IIconEnumerator IconEnumerator
        {
            get { return iconEnumerator; }
        }

        public IReelsConfig ReelConfig
        {
            get { return config; }
        }

        public IIconModel IconModel
        {
            get { return iconModel; }
        }

        public Engine EntitiesEngine
        {
            get { return engine; }
            set { engine = value; }
        }

        /// <summary>
        /// Старт крутки рила
        /// </summary>
        /// <param name="reelIndex">Номер рила</param>
        /// <param name="velocity">Скорость в пикселах в секунду</param>
        /// <param name="time">Время ускорения в секундах</param>
        public virtual void Start(int reelIndex, Vector2D velocity, float time)
        {
            // Marks the reel in both masks. Later per-reel stop and acceleration events clear
            // these bits, and the all-reels events fire only when every started reel has reported.
            reelStopMask |= 1 << reelIndex;
            reelAccelerateMask |= 1 << reelIndex;

            // deltaFactor is milliseconds per frame. At FPS 60 it is 16.67, so a velocity of 600
            // px/s becomes 600 / 1000 * 16.67 = 10 px per frame. The time argument is divided by
            // the same factor before it is passed on.
            var deltaFactor = 1000f / InternalConfig.FPS;

            this.commandSystem.Start(reelIndex, new Vector2D(velocity.X / 1000f * deltaFactor,
                                                    velocity.Y / 1000f * deltaFactor), time / deltaFactor);
        }

        /// <summary>
        /// Изменяет скорость вращения рила
        /// </summary>
        /// <param name="reelIndex">Номер рила</param>
        /// <param name="velocity">Скорость в пикселах в секунду</param>
        /// <param name="time">Время торможения в секундах</param>
        public virtual void ChangeVelocity(int reelIndex, Vector2D velocity, float time)
        {
            // Uses the same conversion as Start but leaves both masks unchanged, so it does not
            // affect when ReelStoped, SlotsStoped or the acceleration events fire.
            var deltaFactor = 1000f / InternalConfig.FPS;

            this.commandSystem.ChangeVelocity(reelIndex, new Vector2D(velocity.X / 1000f * deltaFactor,
                                                   velocity.Y / 1000f * deltaFactor), time / deltaFactor);
        }

        /// <summary>
        /// Останавливает рил
        /// </summary>
        /// <param name="reelIndex">Номер рила</param>
        public virtual void Stop(int reelIndex, IEnumerable<int> winTapes)
        {
            // The win tapes are handed to the enumerator before the stop command is queued, so
            // they are already set when the command system processes the stop.
            this.IconEnumerator.SetWinTapes(reelIndex, winTapes);
            this.commandSystem.Stop(reelIndex);
        }

        /// <summary>
        /// Старт крутки конкретного иконки
        /// </summary>
        /// <param name="reel">Рил, в котором находится иконка</param>
        /// <param name="line">Номер линии, вкоторой находится иконка</param>
        /// <param name="velocity">Скорость в пикселах в секунду</param>
        /// <param name="time">Время ускорения в секундах</param>
        public virtual void StartEntity(int reel, int line, Vector2D velocity, float time)
        {
            // Velocity is converted to per-frame units as in Start. Unlike Start, time is passed
            // unchanged and neither reel mask is touched.
            var deltaFactor = 1000f / InternalConfig.FPS;

            var vel = new Vector2D(velocity.X / 1000f * deltaFactor, velocity.Y / 1000f * deltaFactor);

            this.commandSystem.StartEntity(reel, line, vel, time);
        }

        /// <summary>
        /// Останавливает конкретную иконку
        /// </summary>
        /// <param name="reel">Рил, в котором находится иконка</param>
        /// <param name="line">Номер линии, вкоторой находится иконка</param>
        /// <param name="winIndex">Выйгрышный элемент на который необходимо остановится</param>
        public virtual void StopEntity(int reel, int line, int winIndex)
        {
            // The win index is set on the enumerator before the entity stop is queued, mirroring
            // the order in Stop.
            this.IconEnumerator.SetWinIndex(reel, line, winIndex);
            this.commandSystem.StopEntity(reel, line);
        }

        /// <summary>
        /// Делаем доступность объекта визуально видимым
        /// </summary>
        /// <param name="entity">Энтити для которого выполняем действие</param>
        /// <param name="isVisible">Видимость обьекта</param>
        public virtual void SetVisible(Entity entity, bool isVisible)
        {
            this.commandSystem.SetVisible(entity, isVisible);
        }

        /// <summary>
        /// Запускаем анимацию
        /// </summary>
        /// <param name="entity">Энтити над которым выполняем действие</param>
        /// <param name="animation">Анимация</param>
        public virtual void StartAnimation(Entity entity, FastString animation)
        {
            this.commandSystem.StartAnimation(entity, animation);
        }

        /// <summary>
        /// Останавливаем анимацию
        /// </summary>
        /// <param name="entity">Энтити над которым выполняем действие</param>
        /// <param name="animation">Анимация</param>
        public virtual void StopAnimation(Entity entity, FastString animation)
        {
            this.commandSystem.StopAnimation(entity, animation);
        }

        /// <summary>
        /// Останавливаем все анимации
        /// </summary>
        public virtual void StopAllAnimations()
        {
            this.commandSystem.StopAllAnimations();
        }

        /// <summary>
        /// Получаем остановленную на линии иконку
        /// </summary>
        /// <param name="reelIndex">Номер рила</param>
        /// <param name="lineIndex">Номер линии</param>
        /// <returns>Энтити представляющую собой остановленную иконку</returns>
        public virtual Entity GetStopedEntity(int reelIndex, int lineIndex)
        {
            // Returns a cached entity only when reelStopMask is 0, meaning every started reel has
            // stopped. Indices at or above ReelCount or LineCount return null.
            if (this.reelStopMask == 0 && reelIndex < this.InternalConfig.ReelCount
                && lineIndex < this.InternalConfig.LineCount)
            {
                return this.afterBrakingSystem.EntitiesCache[reelIndex][lineIndex];
            }

            return null;
        }

        /// <summary>
        /// Получаем индекс иконки для остановленной иконки
        /// </summary>
        /// <param name="reelIndex">Индекс рила</param>
        /// <param name="lineIndex">Номер линии</param>
        /// <returns>Индекс игрового прототипа, или -1 если иконка не остановлена</returns>
        public int GetStopedIconIndex(int reelIndex, int lineIndex)
        {
            var entity = this.GetStopedEntity(reelIndex, lineIndex);

            if (entity != null)
            {
                // The component slot for DrawableIndex is looked up by name, and the icon index
                // stored at entity creation or later placement is read from it.
                var index = this.EntitiesEngine.GetComponentIndex(Components.ComponentNames.DrawableIndex);
                return entity.Get<int>(index);
            }

            return -1;
        }

        protected virtual void OnReelStoped(int reel)
        {
            // Clears this reel's bit. ReelStoped fires for every stop report, and SlotsStoped
            // follows whenever the mask is empty after clearing.
            this.reelStopMask &= ~(1 << reel);

            if (this.ReelStoped != null)
            {
                this.ReelStoped(reel);
            }

            if (this.reelStopMask == 0 && this.SlotsStoped != null)
            {
                this.SlotsStoped();
            }
        }

        /// <summary>
        /// Вызывается при смене направления скорости всей колоны
        /// </summary>
        /// <param name="reel">Индекс колонны</param>
        protected void OnReelDirectionChange(int reel)
        {
            // Increments the reel's counter in place through the ref. With LineCount 4, the fourth
            // report resets it to 0 and raises ReelDirectionChange once for the whole column.
            ref int value = ref this.entityVelocityChangeMask[reel];

            if (++value == this.internalConfig.LineCount)
            {
                this.entityVelocityChangeMask[reel] = 0;
                this.ReelDirectionChange(reel);
            }
        }

        protected virtual void OnReelAccelerated(int reel)
        {
            // Mirrors OnReelStoped for acceleration. SlotsAccelerated fires when no started reel
            // is still accelerating.
            this.reelAccelerateMask &= ~(1 << reel);

            if (this.ReelAccelerated != null)
            {
                this.ReelAccelerated(reel);
            }

            if (this.reelAccelerateMask == 0)
            {
                if (this.SlotsAccelerated != null)
                {
                    this.SlotsAccelerated();
                }
            }
        }

        protected virtual void OnEntityAccelerated(Entity entity)
        {
            if (this.EntityAccelerated != null)
            {
                this.EntityAccelerated(entity);
            }
        }

        protected virtual void OnEntityStoped(Entity entity)
        {
            if (this.EntityStoped != null)
            {
                this.EntityStoped(entity);
            }
        }

        protected virtual void OnAnimationStarted(Entity entity)
        {
            if (this.AnimationStarted != null)
            {
                this.AnimationStarted(entity);
            }
        }

        protected virtual void OnAnimationStopped(Entity entity)
        {
            if (this.AnimationStopped != null)
            {
                this.AnimationStopped(entity);
            }
        }

        protected virtual void CreateEntities()
        {
            int x, y;
            for (x = 0; x < this.InternalConfig.ReelCount; x++)
            {
                // Starting row for this reel. With LineCount 5, Offset.Y -100 and SymbolSize.Y
                // 100: 5 - (int)(1 + 1) = 3. Tapes 4..0 then get rows 3, 2, 1, 0, -1, that is, Y
                // positions 300 down to -100.
                y = this.InternalConfig.LineCount - (int)(Math.Abs(this.InternalConfig.Offset.Y) / this.InternalConfig.SymbolSize.Y + 1);

                // Tapes are created from the highest index down, and y falls by one per tape.
                // Higher tape indices therefore sit at larger Y.
                for (int tape = this.InternalConfig.LineCount - 1; tape >= 0; tape--)
                {
                    var entity = new Entity(this.engine);
                    /* transform */
                    entity.AddComponent(ComponentNames.Position, new Vector2D((float)Math.Ceiling(x * this.InternalConfig.SymbolSize.X + this.InternalConfig.Offset.X),
                        y * this.InternalConfig.SymbolSize.Y));

                    // Counts in the reverse direction of the tape index: tape LineCount-1 gets 0
                    // and tape 0 gets LineCount-1.
                    var enumerationIndex = (uint)(this.InternalConfig.LineCount - tape - 1);
                    // Enumeration indices below the public config's LineCount take GetInitial. Any
                    // extra rows the internal config adds beyond that take GetNext.
                    long ind = enumerationIndex < config.LineCount ? this.iconEnumerator.GetInitial(x, (uint)enumerationIndex) : this.iconEnumerator.GetNext(x, (uint)enumerationIndex);


                    entity.AddComponent<int>(ComponentNames.DrawableIndex, (int)ind);
                    entity.AddComponent<int>(ComponentNames.ReelIndex, x);
                    entity.AddComponent<int>(ComponentNames.LineIndex, tape);
                    entity.AddComponent<uint>(ComponentNames.EnumerationIndex, enumerationIndex);
                    entity.AddComponent<bool>(ComponentNames.Visible, true);

                    entity.Register();

                    // The cache is indexed [reel][tape]. GetStopedEntity reads from this same
                    // table.
                    this.afterBrakingSystem.EntitiesCache[x][tape] = entity;

                    //inc y
                    y--;
                }
            }

            // One extra entity carries the ProcessAnimation set, a shared container for interval
            // actions that is separate from the reel cell entities.
            var animationEntityManager = new Entity(this.engine);

            animationEntityManager.AddComponent<SetArray<Evtero.Actions.AbstractIntervalAction>>(ComponentNames.ProcessAnimation, new SetArray<Evtero.Actions.AbstractIntervalAction>());
            animationEntityManager.Register();
        }

        #region SubscriveClass

        protected virtual void CreateSystems()
        {
            // CommandSystem takes the animation, braking, acceleration and render systems, so
            // those must be created before it.
            this.animationSystem = new AnimationSystem(this.engine, this.iconModel);
            this.brakingSystem = new BrakingSystem(this.engine);
            this.accelerationSystem = new AcceleratingSystem(this.engine, this.InternalConfig);
            this.movementSystemSystem = new MovementSystem(this.engine, this.InternalConfig);
            this.portalSystem = new PortalSystem(this.engine, this.InternalConfig);
            this.placmentSystem = new SymbolPlacementSystem(this.engine, this.IconEnumerator, this.InternalConfig);
            this.renderSystem = new UpdateRenderSystem(this.engine, this.InternalConfig, this.iconModel, this.iconRenderObject, this.animIconRenderObject);
            this.commandSystem = new CommandSystem(this.engine, this.animationSystem, this.brakingSystem, this.accelerationSystem, this.renderSystem);
            this.brakingCalculationSystem = new BrakingCalculationSystem(this.engine, this.InternalConfig, this.IconEnumerator);
            this.afterBrakingSystem = new AfterBrakingSystem(this.engine, this.InternalConfig, this.IconEnumerator);

            this.afterBrakingSystem.ReelStoped += this.OnReelStoped;
            this.afterBrakingSystem.EntityStoped += this.OnEntityStoped;

            this.accelerationSystem.ReelAccelerated += this.OnReelAccelerated;
            this.accelerationSystem.EntityAccelerated += this.OnEntityAccelerated;

            this.brakingSystem.DirectionChange += this.OnReelDirectionChange;

            this.animationSystem.OnAnimStarted += this.OnAnimationStarted;
            this.animationSystem.OnAnimStopped += this.OnAnimationStopped;

            // Orders are spaced in pipeline sequence: command, acceleration, braking calculation,
            // braking, after-braking, movement, portal, placement, render. Animation sits far
            // above at 10000.
            this.commandSystem.UpdateOrder = 100; //execute before logic systems

            this.accelerationSystem.UpdateOrder = 200;
            this.brakingCalculationSystem.UpdateOrder = 300;
            this.brakingSystem.UpdateOrder = 400;
            this.afterBrakingSystem.UpdateOrder = 500;

            this.movementSystemSystem.UpdateOrder = 600;
            this.portalSystem.UpdateOrder = 700;

            this.placmentSystem.UpdateOrder = 800;
            this.renderSystem.UpdateOrder = 900;//need to draw last for render drawn state

            this.animationSystem.UpdateOrder = 10000;

            // Registration order here differs from the UpdateOrder values assigned above.
            this.accelerationSystem.Register();
            this.brakingCalculationSystem.Register();
            this.brakingSystem.Register();
            this.afterBrakingSystem.Register();

            this.movementSystemSystem.Register();
            this.portalSystem.Register();

            this.placmentSystem.Register();
            this.renderSystem.Register();
            this.commandSystem.Register();

            this.animationSystem.Register();
        }

        /// <summary>
        /// Performs the same pixels-per-second to per-frame conversion that Start, ChangeVelocity
        /// and StartEntity each compute inline.
        /// </summary>
        protected Vector2D CalculateVelocityInFrames(Vector2D velocity)
        {
            var deltaFactor = 1000f / InternalConfig.FPS;
            var vel = new Vector2D(velocity.X / 1000f * deltaFactor,
                                                   velocity.Y / 1000f * deltaFactor);
            return vel;
        }

        #endregion

        #region ShadowSubscribe

        public event Action<IUpdateable> UpdateOrderChanged;

        public event Action<IUpdateable> ActiveChanged;

        #endregion

        public bool Active
        {
            get { return this.active; }
            set
            {
                // ActiveChanged is raised only when the value actually changes. Setting the same
                // value is silent.
                if (this.active != value)
                {
                    this.active = value;
                    if (this.ActiveChanged != null)
                    {
                        this.ActiveChanged(this);
                    }
                }
            }
        }

        public int UpdateOrder
        {
            get { return this.updateOrder; }
            set
            {
                // UpdateOrderChanged is raised only on an actual change, matching Active.
                if (this.updateOrder != value)
                {
                    this.updateOrder = value;
                    if (this.UpdateOrderChanged != null)
                    {
                        this.UpdateOrderChanged(this);
                    }
                }
            }
        }

        public void Update(GameTime time)
        {
            // EntitiesEngine has a public setter, so the engine can be replaced or set to null.
            // With null, Update does nothing.
            if (this.engine != null)
            {
                this.engine.Update(time);
            }
        }
    }
}
