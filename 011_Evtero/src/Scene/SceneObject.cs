using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Evtero.Actions;
using Evtero.Content;
using Evtero.Events;
using Evtero.Graphics;
using Evtero.Input;
using Evtero.States;

namespace Evtero.Scene
{
    /// <summary>
    /// A node of a scene: it draws itself and then its children, each placed, scaled, rotated and
    /// tinted in its parent's space (see <see cref="SceneObjectModel"/>).
    /// </summary>
    /// <remarks>
    /// <para>Update computes the world parameters from the parent's, pulses the object's frame pulse,
    /// runs UpdateSelf and updates the active children in UpdateOrder. Draw skips a hidden object;
    /// otherwise it pushes the object's effect and states, if any, draws the object (DrawSelf) and
    /// then its visible children in DrawOrder, so a later one is drawn over an earlier one.</para>
    /// <para>An object is initialized (its graphics content loaded, its state machine started) with
    /// its parent, or when it joins an initialized parent. RemoveChild detaches a child and then,
    /// by the mode: None, Detach, LeaveInMemory, Remove, Hide, DoNotDispose leave it as it is;
    /// LeaveWithInactiveStatus and Disable make it inactive; Deinitialize (the default),
    /// Immediately, CascadeToChildren and KeepRenderTargets deinitialize it; Release and
    /// ReleaseAndDelete deinitialize it and give back a reference, disposing it at the last; the
    /// other modes dispose it.</para>
    /// <para>Touches come as events: the visible children get one first, the top one first, and an
    /// accepted event goes no further; then a touchable object whose TouchableArea holds the point
    /// where the touch began takes it (OnTouch).</para>
    /// </remarks>
    public class SceneObject : ComplexGameComponent, IEventListener
    {
        static readonly PropertyMap propertyMap = CreatePropertyMap<SceneObject>();
        static readonly MethodMap methodMap = CreateMethodMap<SceneObject>();
        static readonly SceneObjectModel rootModel = RootModel();
        static readonly ImageAdjustModel rootImageModel = RootImageModel();

        readonly IContentManager contentManager;
        readonly GameComponentCollection<SceneObject> components = new GameComponentCollection<SceneObject>();
        protected readonly SceneObjectModel model = new SceneObjectModel();
        protected readonly ImageAdjustModel imageModel = new ImageAdjustModel();
        IManualFramePulse manualFramePulse = new ManualFramePulse();
        StateMachine stateMachine;
        Effect effect;
        object spriteBatchStates;
        Rectangle touchableArea;
        bool touchableAreaSet;

        /// <summary>What DrawSelf draws with: the world parameters of the last update.</summary>
        protected SceneObjectModel renderParams;

        /// <summary>The models the children get in this update.</summary>
        protected ModelCollection processedCustomModels;

        public SceneObject()
        {
            renderParams = model;
            components.ComponentRemoved += OnComponentRemoved;
        }

        public SceneObject(Game game, IContentManager contentManager)
            : base(game)
        {
            this.contentManager = contentManager;
            renderParams = model;
            components.ComponentRemoved += OnComponentRemoved;
        }

        public IContentManager ContentManager
        {
            get { return contentManager; }
        }

        /// <summary>The parent, if it is a scene object.</summary>
        public SceneObject SceneParent
        {
            get { return Parent as SceneObject; }
        }

        public IReadOnlyGameComponentCollection<SceneObject> Components
        {
            get { return components; }
        }

        public SceneObjectModel Model
        {
            get { return model; }
        }

        public ImageAdjustModel ImageModel
        {
            get { return imageModel; }
        }

        /// <summary>
        /// Set on an initialized object, the machine starts at once; otherwise it starts when the
        /// object is initialized. The machine it replaces is stopped.
        /// </summary>
        public StateMachine StateMachine
        {
            get { return stateMachine; }
            set
            {
                if (stateMachine != null)
                    stateMachine.Stop();
                stateMachine = value;
                if (stateMachine != null && IsInitialized)
                    stateMachine.Start();
            }
        }

        /// <summary>A hidden object and its children are not drawn, but still take touches.</summary>
        public bool Hidden { get; set; }

        public bool IsTouchable { get; set; }

        /// <summary>
        /// Where the object takes touches, in its own space ((0, 0) is its top left corner); until
        /// set, its own rectangle.
        /// </summary>
        public Rectangle TouchableArea
        {
            get { return touchableAreaSet ? touchableArea : new Rectangle(0, 0, model.size.Width, model.size.Height); }
            set
            {
                touchableArea = value;
                touchableAreaSet = true;
            }
        }

        /// <summary>When true the object and its children take no events.</summary>
        public bool BlockEvents { get; set; }

        public Effect Effect
        {
            get { return effect; }
            set
            {
                if (effect != value)
                {
                    effect = value;
                    if (EffectChanged != null)
                        EffectChanged(value);
                }
            }
        }

        public BlendState BlendState { get; set; }

        public StencilState StencilState { get; set; }

        public SamplerState SamplerState { get; set; }

        public RasterizerState RasterizeState { get; set; }

        /// <summary>
        /// Sets the blend, stencil or sampler state, whichever the value is; reads the last one set.
        /// </summary>
        public object SpriteBatchStates
        {
            get { return spriteBatchStates; }
            set
            {
                spriteBatchStates = value;
                if (value is BlendState)
                    BlendState = (BlendState)value;
                else if (value is StencilState)
                    StencilState = (StencilState)value;
                else if (value is SamplerState)
                    SamplerState = (SamplerState)value;
            }
        }

        /// <summary>Whether drawing the object changes the sprite batch's effect or states.</summary>
        public bool IsInterruptBatch
        {
            get { return effect != null || BlendState != null || StencilState != null || SamplerState != null || RasterizeState != null; }
        }

        /// <summary>Pulsed at each update of the object: what its own animations run on.</summary>
        public IManualFramePulse ManualFramePulse
        {
            get { return manualFramePulse; }
            set { manualFramePulse = value; }
        }

        public IFramePulse FramePulse
        {
            get { return manualFramePulse; }
        }

        public event Action<Effect> EffectChanged;

        /// <summary>A touch began on the object.</summary>
        public event Action<SceneObject, Touch> Touch;

        /// <summary>A touch that began on the object ended on it: where it began, and where it ended.</summary>
        public event Action<SceneObject, Touch, Touch> TouchUp;

        /// <summary>Every touch event the object takes.</summary>
        public event Action<SceneObject, AbstractTouchEvent> TouchEvent;

        protected override PropertyMap GetPropertyMap()
        {
            return propertyMap;
        }

        protected override MethodMap GetMethodMap()
        {
            return methodMap;
        }

        protected override void RegisterProperties(PropertyMap map)
        {
            map.Register<SceneObject, Vector2D>("Position", (o, v) => o.model.Position = v, o => o.model.Position, Vector2D.Zero);
            map.Register<SceneObject, Size>("Size", (o, v) => o.model.Size = v, o => o.model.Size, Size.Empty);
            map.Register<SceneObject, Vector2D>("Origin", (o, v) => o.model.Origin = v, o => o.model.Origin, Vector2D.Zero);
            map.Register<SceneObject, Vector2D>("Scale", (o, v) => o.model.Scale = v, o => o.model.Scale, Vector2D.One);
            map.Register<SceneObject, float>("Angle", (o, v) => o.model.Angle = v, o => o.model.Angle, 0f);
            map.Register<SceneObject, Vector2D>("Skew", (o, v) => o.model.Skew = v, o => o.model.Skew, Vector2D.Zero);
            map.Register<SceneObject, Color>("Color", (o, v) => o.model.Color = v, o => o.model.Color, Color.White);
            map.Register<SceneObject, float>("Hue", (o, v) => o.imageModel.Hue = v, o => o.imageModel.Hue, 0f);
            map.Register<SceneObject, float>("Brightness", (o, v) => o.imageModel.Brightness = v, o => o.imageModel.Brightness, 0f);
            map.Register<SceneObject, float>("Contrast", (o, v) => o.imageModel.Contrast = v, o => o.imageModel.Contrast, 1f);
            map.Register<SceneObject, float>("Saturation", (o, v) => o.imageModel.Saturation = v, o => o.imageModel.Saturation, 1f);
            map.Register<SceneObject, bool>("Hidden", (o, v) => o.Hidden = v, o => o.Hidden, false);
            map.Register<SceneObject, bool>("IsTouchable", (o, v) => o.IsTouchable = v, o => o.IsTouchable, false);
            map.Register<SceneObject, Rectangle>("TouchableArea", (o, v) => o.TouchableArea = v, o => o.TouchableArea, default(Rectangle));
            base.RegisterProperties(map);
        }

        protected override void RegisterMethods(MethodMap map)
        {
            map.Register<SceneObject>("Show", o => o.Visible = true);
            map.Register<SceneObject>("Hide", o => o.Visible = false);
            base.RegisterMethods(map);
        }

        #region Tree

        /// <summary>
        /// A child that has a parent leaves it first, as it is. Null is ignored.
        /// </summary>
        public void AddChild(SceneObject child)
        {
            if (child == null)
                return;
            if (child.SceneParent != null)
                child.SceneParent.RemoveChild(child, ComponentRemoveMode.None);
            child.Parent = this;
            child.model.Dirty = SceneObjectModel.DirtyFlags.General | SceneObjectModel.DirtyFlags.Transform;
            child.imageModel.Dirty = true;
            components.Add(child);
            if (IsInitialized && !child.IsInitialized)
                child.Initialize();
        }

        /// <summary>Returns false for an object that is not a child of this one.</summary>
        public bool RemoveChild(SceneObject child, ComponentRemoveMode mode = ComponentRemoveMode.Deinitialize)
        {
            if (child == null || child.Parent != this)
                return false;
            components.Remove(child, mode);
            return true;
        }

        public void RemoveAllChildren(ComponentRemoveMode mode = ComponentRemoveMode.Deinitialize)
        {
            components.RemoveAll(mode);
        }

        /// <summary>
        /// Removes every child by the mode and adds this one, put at position; where it is when no
        /// position is given.
        /// </summary>
        public void SetSingleChild(SceneObject child, ComponentRemoveMode mode = ComponentRemoveMode.Deinitialize, Vector2D? position = null)
        {
            RemoveAllChildren(mode);
            if (position.HasValue)
                child.model.Position = position.Value;
            AddChild(child);
        }

        void OnComponentRemoved(SceneObject child, ComponentRemoveMode mode)
        {
            child.Parent = null;
            Detached(child, mode);
        }

        /// <summary>What becomes of an object taken out of a parent or the component manager.</summary>
        internal static void Detached(SceneObject so, ComponentRemoveMode mode)
        {
            switch (mode)
            {
                case ComponentRemoveMode.None:
                case ComponentRemoveMode.Detach:
                case ComponentRemoveMode.LeaveInMemory:
                case ComponentRemoveMode.Remove:
                case ComponentRemoveMode.Hide:
                case ComponentRemoveMode.DoNotDispose:
                    break;
                case ComponentRemoveMode.LeaveWithInactiveStatus:
                case ComponentRemoveMode.Disable:
                    so.Active = false;
                    break;
                case ComponentRemoveMode.Deinitialize:
                case ComponentRemoveMode.Immediately:
                case ComponentRemoveMode.CascadeToChildren:
                case ComponentRemoveMode.KeepRenderTargets:
                    so.Deinitialize();
                    break;
                case ComponentRemoveMode.Release:
                case ComponentRemoveMode.ReleaseAndDelete:
                    so.Deinitialize();
                    so.Release();
                    break;
                default:
                    so.Dispose();
                    break;
            }
        }

        #endregion

        #region Lookup

        /// <summary>The first object below this one, depth first, with the id and of type T.</summary>
        public T FindById<T>(FastString id) where T : class
        {
            for (int i = 0; i < components.All.Count; i++)
            {
                var child = components.All[i];
                if (child.Id == id && child is T)
                    return child as T;
                var found = child.FindById<T>(id);
                if (found != null)
                    return found;
            }
            return null;
        }

        public SceneObject FindById(FastString id)
        {
            return FindById<SceneObject>(id);
        }

        /// <summary>Every object below this one, depth first, with the id and of type T.</summary>
        public List<T> FindAllById<T>(FastString id) where T : class
        {
            var list = new List<T>();
            FindAllById(id, list);
            return list;
        }

        void FindAllById<T>(FastString id, List<T> list) where T : class
        {
            for (int i = 0; i < components.All.Count; i++)
            {
                var child = components.All[i];
                if (child.Id == id && child is T)
                    list.Add(child as T);
                child.FindAllById(id, list);
            }
        }

        /// <summary>Every object of type T below this one, depth first.</summary>
        public List<T> FindByType<T>() where T : class
        {
            var list = new List<T>();
            FindByType(list);
            return list;
        }

        /// <summary>Adds every object of type T below this one, depth first, to the list.</summary>
        public void FindByType<T>(List<T> list) where T : class
        {
            for (int i = 0; i < components.All.Count; i++)
            {
                var child = components.All[i];
                if (child is T)
                    list.Add(child as T);
                child.FindByType(list);
            }
        }

        /// <summary>The nearest object below this one, breadth first, with the id and of type T.</summary>
        public T BFSearch<T>(FastString id) where T : class
        {
            var queue = new Queue<SceneObject>();
            queue.Enqueue(this);
            while (queue.Count > 0)
            {
                var all = queue.Dequeue().components.All;
                for (int i = 0; i < all.Count; i++)
                {
                    if (all[i].Id == id && all[i] is T)
                        return all[i] as T;
                    queue.Enqueue(all[i]);
                }
            }
            return null;
        }

        /// <summary>The actions of that name of this object and of every object below it, run together.</summary>
        public ParallelAction CollectParallelAction(FastString name)
        {
            var list = new List<AbstractIntervalAction>();
            CollectActions(name, list);
            return new ParallelAction(list);
        }

        void CollectActions(FastString name, List<AbstractIntervalAction> list)
        {
            AbstractIntervalAction action;
            if (Actions.TryGetValue(name, out action))
                list.Add(action);
            for (int i = 0; i < components.All.Count; i++)
                components.All[i].CollectActions(name, list);
        }

        #endregion

        #region State machine

        /// <summary>Posts the id, as the state machine's id events are, if there is a machine.</summary>
        public void PostStateMachineEvent(FastString id)
        {
            if (stateMachine != null)
                stateMachine.PostEvent(new ParamEvent<FastString>(id));
        }

        /// <summary>
        /// Posts the id and completes once a state of that id is entered; at once when there is no
        /// machine, no such state, or one is already active.
        /// </summary>
        public Task PostStateMachineEventAsync(FastString id)
        {
            var done = new TaskCompletionSource<bool>();
            var states = stateMachine != null ? stateMachine.FindAllStatesById<AbstractState>(id) : new List<AbstractState>();
            if (states.Count == 0 || states.Exists(s => s.ParentState != null && s.ParentState.ActiveStates.Contains(s)))
            {
                PostStateMachineEvent(id);
                done.SetResult(true);
                return done.Task;
            }
            Action entered = null;
            entered = () =>
            {
                foreach (var s in states)
                    s.Entered -= entered;
                done.TrySetResult(true);
            };
            foreach (var s in states)
                s.Entered += entered;
            PostStateMachineEvent(id);
            return done.Task;
        }

        #endregion

        #region Lifetime

        /// <summary>Loads the graphics content, initializes the children, starts the state machine.</summary>
        public override void Initialize()
        {
            if (IsInitialized)
                return;
            base.Initialize();
            var all = components.All.ToArray();
            for (int i = 0; i < all.Length; i++)
            {
                if (!all[i].IsInitialized)
                    all[i].Initialize();
            }
            if (stateMachine != null)
                stateMachine.Start();
        }

        /// <summary>Stops the state machine, deinitializes the children, unloads the graphics content.</summary>
        public override void Deinitialize()
        {
            if (!IsInitialized)
                return;
            if (stateMachine != null)
                stateMachine.Stop();
            var all = components.All.ToArray();
            for (int i = 0; i < all.Length; i++)
                all[i].Deinitialize();
            base.Deinitialize();
        }

        /// <summary>Disposes the children too.</summary>
        protected override void Dispose(bool disposing)
        {
            if (IsDisposed)
                return;
            base.Dispose(disposing);
            if (disposing)
                components.RemoveAll(ComponentRemoveMode.Dispose);
        }

        #endregion

        #region Update and draw

        /// <summary>Updates the object as the root of a scene.</summary>
        public override void Update(GameTime time)
        {
            Update(time, rootModel, rootImageModel, null);
        }

        public virtual void Update(GameTime time, SceneObjectModel pSceneModel, ImageAdjustModel pImageModel, ModelCollection pCustomModels)
        {
            // A parent's change moves or tints this object, and so everything below it: its
            // children see it as this object's own.
            if ((pSceneModel.Dirty | model.Dirty) != SceneObjectModel.DirtyFlags.None)
            {
                model.Dirty |= pSceneModel.Dirty;
                model.CalculateWorldParams(pSceneModel);
            }
            if (pImageModel.Dirty | imageModel.Dirty)
            {
                imageModel.Dirty = true;
                imageModel.CalculateWorldParams(pImageModel);
            }

            processedCustomModels = pCustomModels;

            // The children see this frame's dirty flags; they are cleared after them.
            UpdateInOrder(time);

            model.Dirty = SceneObjectModel.DirtyFlags.None;
            imageModel.Dirty = false;
        }

        /// <summary>Pulses the object's frame pulse, updates the object itself, then its active children.</summary>
        protected void UpdateInOrder(GameTime time)
        {
            if (Game != null)
                manualFramePulse.Pulsate(Game.FrameUID, time);
            UpdateSelf(time);
            var children = components.Updateable;
            for (int i = 0; i < children.Length; i++)
                ((SceneObject)children[i]).Update(time, model, imageModel, processedCustomModels);
        }

        protected virtual void UpdateSelf(GameTime time)
        {
        }

        public virtual void Draw(GameTime time, SpriteBatchManager manager)
        {
            if (Hidden)
                return;
            bool interrupt = IsInterruptBatch;
            if (interrupt)
            {
                if (effect != null)
                {
                    imageModel.ApplyParams(effect);
                    if (processedCustomModels != null)
                        processedCustomModels.ApplyEffectParams(effect);
                }
                manager.PushStates(effect, BlendState, SamplerState, RasterizeState, StencilState);
            }
            DrawSelf(time, manager);
            var children = components.Drawable;
            for (int i = 0; i < children.Length; i++)
                ((SceneObject)children[i]).Draw(time, manager);
            if (interrupt)
                manager.PopStates();
        }

        /// <summary>Draws the object itself; returns whether anything was drawn.</summary>
        protected virtual bool DrawSelf(GameTime time, SpriteBatchManager manager)
        {
            return false;
        }

        #endregion

        #region Transforms

        /// <summary>A point on screen in this object's space, as of the last update.</summary>
        public Vector2D TransformWorldToLocal(Vector2D world)
        {
            return model.worldTransform.Invert().Transform(world - model.worldPosition) + model.origin;
        }

        /// <summary>The object's rectangle on screen, as of the last update.</summary>
        public RectangleF BoundingRectangle()
        {
            RectangleF result;
            RectangleF.BoundingRectangle(model.worldPosition, model.origin, model.boundingRect, model.worldTransform, out result);
            return result;
        }

        #endregion

        #region Events

        /// <summary>Sends the event into this object and the objects below it.</summary>
        public void SendEvent(Event e)
        {
            DispatchEvent(e);
        }

        public void DispatchEvent(Event e)
        {
            if (BlockEvents || !Visible)
                return;
            var touch = e as AbstractTouchEvent;
            var children = components.Drawable;
            for (int i = children.Length - 1; i >= 0; i--)
            {
                ((SceneObject)children[i]).DispatchEvent(e);
                if (touch != null && touch.Accepted)
                    return;
            }
            if (touch != null && IsTouchable && HitTest(touch.Touch.Location))
                OnTouch(touch);
        }

        /// <summary>Whether the point on screen is in the touchable area.</summary>
        protected bool HitTest(Point point)
        {
            var local = TransformWorldToLocal(new Vector2D(point.X, point.Y));
            var area = TouchableArea;
            return local.X >= area.X && local.Y >= area.Y && local.X < area.Right && local.Y < area.Bottom;
        }

        /// <summary>Raises TouchEvent, then Touch for a touch down, or TouchUp for a touch up on the object.</summary>
        protected virtual void OnTouch(AbstractTouchEvent e)
        {
            if (TouchEvent != null)
                TouchEvent(this, e);
            if (e is TouchEvent)
            {
                if (Touch != null)
                    Touch(this, e.Touch);
            }
            else
            {
                var up = e as UpEvent;
                if (up != null && TouchUp != null && HitTest(up.UpTouch.Location))
                    TouchUp(this, up.Touch, up.UpTouch);
            }
        }

        #endregion

        static SceneObjectModel RootModel()
        {
            var m = new SceneObjectModel();
            m.CalculateWorldParams(null);
            m.Dirty = SceneObjectModel.DirtyFlags.None;
            return m;
        }

        static ImageAdjustModel RootImageModel()
        {
            var m = new ImageAdjustModel();
            m.CalculateWorldParams(null);
            m.Dirty = false;
            return m;
        }
    }
}
