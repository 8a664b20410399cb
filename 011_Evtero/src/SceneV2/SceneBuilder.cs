/*
 * Turns scene resources into live game components and scene-object trees in two phases. While a
 * tree is built recursively, each node gets its type from its own resource or a named template, is
 * created through a factory registered under that type name, and gets its properties, children,
 * effect and GPU states. Work that may depend on other nodes (actions, state machines and
 * consumer-to-producer links) is only recorded in builder fields. The public BuildSceneObject
 * overloads then resolve that pending work after the whole tree exists and clear it. Non-component
 * objects such as GPU states come from a second factory table keyed by resource type.
 */
using Evtero.Actions;
using Evtero.Audio;
using Evtero.Content;
using Evtero.Graphics;
using Evtero.Scene;
using Evtero.SceneV2.Resource;
using Evtero.SceneV2.Widgets;
using Evtero.States;
using Evtero.Video;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Evtero.SceneV2
{  
    public class SceneBuilder
    {
        readonly Game _game;
        readonly IActionBuilder _actionBuilder;
        readonly IEffectBuilder _effectBuilder;
        readonly IStateMachineBuilder _stateMachineBuilder;
        /// <summary>
        /// Pending state machines, one per scene object, built by BuildSceneObject once the root
        /// exists.
        /// </summary>
        readonly Dictionary<SceneObject, StateMachineResource> _stateMachines;
        /// <summary>
        /// Pending action sets per component. They are only recorded while building and turned into
        /// actions after the full tree is built.
        /// </summary>
        readonly Dictionary<GameComponent, ActionsResource> _actions;
        /// <summary>
        /// Factories for plain objects, keyed by the exact runtime type of the resource, as looked
        /// up in BuildObject.
        /// </summary>
        readonly Dictionary<Type, Func<object, object>> _objectBuildFuncs;
        /// <summary>
        /// Factories for components, keyed by the type name written in a resource or its template.
        /// </summary>
        readonly Dictionary<FastString, Func<Game, IContentManager, GameComponent>> _sceneObjectBuildFuncs;
        /// <summary>
        /// Each consumer with the producer ids it asked for, in slot order; the index in the array
        /// is the consumer slot filled later.
        /// </summary>
        readonly List<Tuple<FastString[], IContentConsumer>> _consumers;
        /// <summary>
        /// Producers by scene-object id seen during the current build; the first object with a
        /// given id is the one kept.
        /// </summary>
        readonly Dictionary<FastString, IContentProducer> _producers;

        public SceneBuilder(Game game, IContentManager cm, IActionBuilder actionBuilder, IEffectBuilder effectBuilder, IStateMachineBuilder stateMachineBuilder, AudioManager audioManager)
        {
            _game = game;
            _actionBuilder = actionBuilder;
            _effectBuilder = effectBuilder;
            _stateMachineBuilder = stateMachineBuilder;
            ContentManager = cm;
            AudioManager = audioManager;

            _stateMachines = new Dictionary<SceneObject, StateMachineResource>();
            _actions = new Dictionary<GameComponent, ActionsResource>();
            _consumers = new List<Tuple<FastString[], IContentConsumer>>();
            _producers = new Dictionary<FastString, IContentProducer>();

            _objectBuildFuncs = new Dictionary<Type, Func<object, object>>();
            _objectBuildFuncs.Add(typeof(BlendEffectResource), BuildBlendState);
            _objectBuildFuncs.Add(typeof(StencilEffectResource), BuildStencilState);
            _objectBuildFuncs.Add(typeof(TextureParameterResource), BuildSamplerState);

            _sceneObjectBuildFuncs = new Dictionary<FastString, Func<Game, IContentManager, GameComponent>>();
            // Several names map to the same class, e.g. "scene"/"sceneObject" and
            // "video"/"video2", so either spelling in a resource builds the same component.
            _sceneObjectBuildFuncs.Add("scene", (g, cmng) => new SceneObject(g, cmng));
            _sceneObjectBuildFuncs.Add("sceneObject", (g, cmng) => new SceneObject(g, cmng));
            _sceneObjectBuildFuncs.Add("sprite", (g, cmng) => new SpriteSceneObject(g, cmng));
            _sceneObjectBuildFuncs.Add("ninePatch", (g, cmng) => new NinePatchSceneObject(g, cmng));
            _sceneObjectBuildFuncs.Add("tile", (g, cmng) => new TileSceneObject(g, cmng));
            _sceneObjectBuildFuncs.Add("mask", (g, cmng) => new MaskSceneObject(g, cmng));
            _sceneObjectBuildFuncs.Add("text", (g, cmng) => new TextSceneObject(g, cmng));
            _sceneObjectBuildFuncs.Add("multilineText", (g, cmng) => new MultilineTextSceneObject(g, cmng));
            _sceneObjectBuildFuncs.Add("multilineTtf", (g, cmng) => new MultilineTTFSceneObject(g, cmng));
            _sceneObjectBuildFuncs.Add("ttf", (g, cmng) => new TTFSceneObject(g, cmng));
            _sceneObjectBuildFuncs.Add("particles", (g, cmng) => new ParticleSceneObject(g, cmng));
            _sceneObjectBuildFuncs.Add("video", (g, cmng) => new VideoSceneObject(g, cmng));
            _sceneObjectBuildFuncs.Add("video2", (g, cmng) => new VideoSceneObject(g, cmng));
            _sceneObjectBuildFuncs.Add("videoSprite", (g, cmng) => new VideoSpriteSceneObject(g, cmng));
            _sceneObjectBuildFuncs.Add("button", (g, cmng) => new Button(g, cmng));
            _sceneObjectBuildFuncs.Add("checkbox", (g, cmng) => new CheckBox(g, cmng));
            _sceneObjectBuildFuncs.Add("progressBar", (g, cmng) => new ProgressBar(g, cmng));
            _sceneObjectBuildFuncs.Add("texture", (g, cmng) => new TextureSceneObject(g, cmng));
            _sceneObjectBuildFuncs.Add("textEdit", (g, cmng) => new TextEdit(g, cmng));
            _sceneObjectBuildFuncs.Add("ttfTextEdit", (g, cmng) => new TTFTextEdit(g, cmng));
            // These lambdas read the AudioManager property when invoked, so setting AudioManager
            // after construction changes what later-built sound objects receive.
            _sceneObjectBuildFuncs.Add("baseSound", (g, cmng) => new BaseSoundSceneObject(g, cmng, AudioManager, ComponentLifeMode.Manual));
            _sceneObjectBuildFuncs.Add("song", (g, cmng) => new SongSceneObject(g, cmng, AudioManager, ComponentLifeMode.Auto));
            _sceneObjectBuildFuncs.Add("sound", (g, cmng) => new SoundEffectSceneObject(g, cmng, AudioManager, ComponentLifeMode.Auto));
            _sceneObjectBuildFuncs.Add("renderTarget", (g, cmng) => new RenderTargetSceneObject(g, cmng));
            _sceneObjectBuildFuncs.Add("culling", (g, cmng) => new CullingSceneObject(g, cmng));            
        }

        /// <summary>
        /// Convenience overload that creates the default action, effect and state-machine builders
        /// and takes audio from the game platform.
        /// </summary>
        public SceneBuilder(Game game, IContentManager cm) : this(game, cm, new ActionBuilder(game), 
                                                                            new EffectBuilder(game.EffectRegistrator), 
                                                                            new StateMachineBuilder(game),
                                                                            game.Platform.AudioManager)
        {            
        }

        public SceneBuilder(Game game) : this(game, game.ContentManager, new ActionBuilder(game),
                                                                            new EffectBuilder(game.EffectRegistrator), 
                                                                            new StateMachineBuilder(game),
                                                                            game.Platform.AudioManager)
        {            
        }

        public IContentManager ContentManager { get; set; }
        public AudioManager AudioManager { get; set; }
        
        /// <summary>
        /// Adds or replaces the factory for a resource type; replacing an entry overrides a
        /// built-in one.
        /// </summary>
        public void RegisterObjectFunction(Type type, Func<object, object> func)
        {
            _objectBuildFuncs[type] = func;
        }

        /// <summary>
        /// Adds or replaces a component factory, so a custom type name can be supported or a
        /// built-in name redirected.
        /// </summary>
        public void RegisterSceneObjectFunction(FastString type, Func<Game, IContentManager, GameComponent> func)
        {
            _sceneObjectBuildFuncs[type] = func;
        }

        /// <summary>
        /// Builds the tree from a resource, then resolves the work recorded while building. If the
        /// root cannot be built, nothing is resolved, but the pending lists are still cleared so
        /// nothing leaks into the next build.
        /// </summary>
        public T BuildSceneObject<T>(GameComponentResource sor, SceneResource sr) where T : GameComponent
        {
            T go = BuildGameComponent<T>(sor, sr);
            if (go != null)
            {
                // Actions are built only now, once every component in the tree exists.
                foreach(GameComponent c in _actions.Keys)
                {
                    var data = _actions[c];
                    foreach(FastString key in data.Actions.Keys)
                    {
                        var op = _actionBuilder.BuildAction(key, c, data);
                        if(op != null)
                        {
                            c.Actions[key] = op;
                        }
                    }
                }

                // Each state machine is built with the tree root passed as a SceneObject (null if
                // the root is some other component).
                foreach(SceneObject so in _stateMachines.Keys)
                {
                    var sm = _stateMachineBuilder.BuildStateMachine(so, _stateMachines[so], go as SceneObject);
                    so.StateMachine = sm;
                }

                // Links consumers to producers by id. For example, ProducerID ["a","b"] gives keys
                // [a,b]; if only "a" was built, consumer slot 0 gets that producer and slot 1 is
                // left unchanged.
                for (int i = 0; i < _consumers.Count; i++)
                {
                    var keys = _consumers[i].Item1;
                    for(int j = 0; j < keys.Length; j++)
                    {
                        IContentProducer cp = null;
                        _producers.TryGetValue(keys[j], out cp);
                        if(cp != null)
                        {
                            _consumers[i].Item2[j] = cp;
                        }
                    }
                }
            }
            
            // Clearing here, outside the null check, resets the builder for the next call whether
            // or not the build succeeded.
            _consumers.Clear();
            _producers.Clear();
            _stateMachines.Clear();
            _actions.Clear();
            return go;
        }

        /// <summary>
        /// Looks up a named resource and builds it with the full resolve step; returns null if the
        /// scene has no objects, the name is absent or the result is not a T.
        /// </summary>
        public T BuildSceneObject<T>(FastString name, SceneResource sr) where T : GameComponent
        {
            object so = null;
            if (sr.Objects != null)
            {
                if (sr.Objects.TryGetValue(name, out so))
                {
                    so = BuildSceneObject<T>(so as GameComponentResource, sr);
                }
            }
            return so as T;
        }

        /// <summary>
        /// Uses the exact runtime type of the resource, so a subclass of a registered type gets no
        /// factory and yields null.
        /// </summary>
        public T BuildObject<T>(object sor) where T : class
        {
            T o = null;
            Func<object, object> func = null;
            _objectBuildFuncs.TryGetValue(sor.GetType(), out func);
            if(func != null)
            {
                o = func(sor) as T;
            }
            return o;
        }

        /// <summary>
        /// Name-based variant: returns null when the name is missing, no factory matches, or the
        /// result is not a T.
        /// </summary>
        public T BuildObject<T>(FastString name, SceneResource sr) where T : class
        {
            object so = null;
            if (sr.Objects != null)
            {
                if (sr.Objects.TryGetValue(name, out so))
                {                    
                    so = BuildObject<T>(so);
                }
            }
            return so as T;
        }

        /// <summary>
        /// Unlike the deferred path used during tree building, this builds and assigns actions at
        /// once; each key replaces any action already stored under it on the component.
        /// </summary>
        public void LoadActions(GameComponent so, ActionsResource actions)
        {
            if(actions != null)
            {
                foreach (FastString key in actions.Actions.Keys)
                {
                    var op = _actionBuilder.BuildAction(key, so, actions);
                    if (op != null)
                    {
                        so.Actions[key] = op;
                    }
                }
            }
        }

        /// <summary>
        /// Loads the action set through the content manager; an empty or null file name does
        /// nothing.
        /// </summary>
        public void LoadActions(GameComponent so, string fileName)
        {
            if (!string.IsNullOrEmpty(fileName))
            {
                var actions = ContentManager.Load<ActionsResource>(fileName);
                LoadActions(so, actions);
            }
        }

        /// <summary>
        /// Uses the resource's Animation entry as the actions file name.
        /// </summary>
        public void LoadActions(GameComponent so, SceneObjectResource sor)
        {
            if (sor != null)
            {
                LoadActions(so, sor.Animation);
            }
        }

        /// <summary>
        /// Looks up a named resource and builds it without the resolve step, leaving its pending
        /// work to whichever public call started the build.
        /// </summary>
        protected T BuildGameComponent<T>(FastString name, SceneResource sr) where T : GameComponent
        {
            T go = null;
            object o;
            if (sr.Objects != null)
            {
                if (sr.Objects.TryGetValue(name, out o))
                {
                    go = BuildGameComponent<T>(o as GameComponentResource, sr);
                }
            }
            return go;
        }

        /// <summary>
        /// Recursive core: returns null if no type can be found or the factory gives nothing of
        /// type T. Pending actions, state machines, producers and consumers are recorded in the
        /// builder fields, not resolved.
        /// </summary>
        protected T BuildGameComponent<T>(GameComponentResource gcr, SceneResource sr) where T : GameComponent
        {
            GameComponent go = null;
            
            FastString type = null;
            GameComponentResource t = null;
            
            // With a template, the type comes only from the template, and the resource's own Type
            // is ignored. A template name that is missing or not a component resource leaves type
            // null, so nothing is built.
            if (!string.IsNullOrEmpty(gcr.Template))
            {
                object o = null;
                sr.Objects.TryGetValue((FastString)gcr.Template, out o);
                t = o != null ? o as GameComponentResource : null;
                if (t != null)
                {
                    type = (FastString)t.Type;
                }
            }
            else
            {
                type = (FastString)gcr.Type;
            }

            if (type != null)
            {
                if(gcr is SceneObjectResource)
                {
                    SceneObjectResource child = gcr as SceneObjectResource;
                    SceneObjectResource template = t as SceneObjectResource;
                    SceneObject so = BuildGameComponent<SceneObject>(type, child, template, sr);
                    if (so != null)
                    {
                        // Children, effect and GPU states are taken whole from the resource if it
                        // sets them, otherwise from the template. They are never merged.
                        BuildChildren(so, child.Children != null ? child : template, sr);
                        BuildEffects(so, child.Effect != null ? child : template, sr);
                        BuildGpuStates(so, child.GpuStates != null ? child : template, sr);

                        // The resource's own state machine name wins; otherwise the template's is
                        // used.
                        string stateMachineRes = child.StateMachine ?? (template != null ? template.StateMachine : null);
                        if (!string.IsNullOrEmpty(stateMachineRes))
                        {                            
                            var smSchema = ContentManager.Load<StateMachineResource>(stateMachineRes);
                            if (smSchema != null)
                            {
                                _stateMachines.Add(so, smSchema);
                            }
                        }

                        // Registered so consumers anywhere in the tree can find this object by id
                        // during the resolve step.
                        if (so is IContentProducer && !_producers.ContainsKey(so.Id))
                        {
                            _producers.Add(so.Id, so as IContentProducer);
                        }

                        // Producer ids are converted to keys now; the producers may not exist yet
                        // and are matched after the whole tree is built.
                        if (so is IContentConsumer && child.ProducerID != null)
                        {
                            var keys = child.ProducerID.Select(x => (FastString)x).ToArray();
                            _consumers.Add(new Tuple<FastString[], IContentConsumer>(keys, so as IContentConsumer));
                        }

                        go = so;
                    }
                }
                else
                {
                    // Non-scene-object components get only creation, properties and actions, with
                    // no children, effects, GPU states, state machine or producer links.
                    go = BuildGameComponent<GameComponent>(type, gcr, t, sr);
                }
            }
            return go as T;
        }

        /// <summary>
        /// Creates the component through the factory registered for the type name, then applies
        /// properties and records its actions. An unknown type name yields null.
        /// </summary>
        protected T BuildGameComponent<T>(FastString type, GameComponentResource sor, GameComponentResource template, SceneResource sr) where T : GameComponent
        {
            T go = null;

            if (type != null)
            {
                Func<Game, IContentManager, GameComponent> func = null;
                _sceneObjectBuildFuncs.TryGetValue(type, out func);
                if (func != null)
                {
                    go = func(_game, ContentManager) as T;                    
                    // The resource's own properties are set first.
                    if(sor.Properties != null)
                    {
                        foreach(string prop in sor.Properties.Keys)
                        {
                            BuildersHelper.SetProperty(go, prop, sor.Properties[prop]);
                        }
                    }
                    
                    // Template properties fill in only keys the resource does not set, so for
                    // example a resource with x=5 and a template with x=1 and y=2 ends with x=5
                    // and y=2.
                    if(template != null && template.Properties != null)
                    {
                        foreach(string prop in template.Properties.Keys)
                        {
                            if(sor.Properties == null || !sor.Properties.ContainsKey(prop))
                            {
                                BuildersHelper.SetProperty(go, prop, template.Properties[prop]);
                            }
                        }
                    }
                    
                    // Actions are recorded only when a scene resource is given. A non-empty
                    // Animation on the resource wins; otherwise the template's is used.
                    if(go != null && sr != null)
                    {
                        string actionsRes = null;
                        if(!string.IsNullOrEmpty(sor.Animation))
                        {
                            actionsRes = sor.Animation;
                        }
                        else if(template != null)
                        {
                            actionsRes = template.Animation;                            
                        }

                        if(!string.IsNullOrEmpty(actionsRes))
                        {                            
                            var actions = ContentManager.Load<ActionsResource>(actionsRes);
                            if (actions != null)
                            {
                                _actions.Add(go, actions);
                            }                            
                        }
                    }
                }
            }
            return go;
        }

        /// <summary>
        /// Each child entry is either a name looked up in the scene's objects or an inline
        /// resource; children that fail to build are skipped.
        /// </summary>
        public void BuildChildren(SceneObject so, SceneObjectResource sor, SceneResource sr)
        {
            if (sor != null)
            {
                if (sor.Children != null)
                {
                    foreach (var child in sor.Children)
                    {
                        // Children are built without the resolve step, so their pending work joins
                        // that of the root build in progress.
                        GameComponent go = child is string ? BuildGameComponent<GameComponent>((FastString)(child as string), sr) : 
                                                            BuildGameComponent<GameComponent>(child as GameComponentResource, sr);
                        if (go != null)
                        {
                            so.AddChild(go as SceneObject);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Starts from the opaque blend default, converts the resource on top of it, then gets the
        /// matching state from the render support's blend manager.
        /// </summary>
        protected object BuildBlendState(object resource)
        {
            BlendEffectResource ber = resource as BlendEffectResource;
            BlendDescription desc = BlendDescription.Opaque;
            desc = ResourceConverter.Convert(ber, desc);
            return _game.RenderSupport.BlendStatesManager.GetResource(desc);
        }

        /// <summary>
        /// Same pattern as the blend state, starting from the disabled stencil default and using
        /// the stencil manager.
        /// </summary>
        protected object BuildStencilState(object resource)
        {
            StencilEffectDescription ser = resource as StencilEffectDescription;
            StencilDescription desc = StencilDescription.Disabled;
            desc = ResourceConverter.Convert(ser, desc);
            return _game.RenderSupport.StencilStatesManager.GetResource(desc);
        }

        /// <summary>
        /// Same pattern, starting from the linear-clamp sampler default and using the sampler
        /// manager.
        /// </summary>
        protected object BuildSamplerState(object resource)
        {
            TextureParameterResource tpr = resource as TextureParameterResource;
            SamplerDescription desc = SamplerDescription.LinearClamp;
            desc = ResourceConverter.Convert(tpr, desc);
            return _game.RenderSupport.SamplerStatesManager.GetResource(desc);
        }

        /// <summary>
        /// Each entry is either a name in the scene's objects or an inline resource, built through
        /// the object factory table.
        /// </summary>
        public void BuildGpuStates(SceneObject so, SceneObjectResource sor, SceneResource sr)
        {
            if (sor != null)
            {
                if (sor.GpuStates != null)
                {
                    foreach (var state in sor.GpuStates)
                    {
                        object s = state is string ? BuildObject<object>((FastString)(state as string), sr) : 
                                                       BuildObject<object>(state);
                        // Each entry replaces the previous value, so after the loop the property
                        // holds the result of the last entry.
                        so.SpriteBatchStates = s;
                    }
                }
            }
        }

        /// <summary>
        /// The effect is either a name resolved against the scene resource or an inline effects
        /// resource, both built by the effect builder.
        /// </summary>
        public void BuildEffects(SceneObject so, SceneObjectResource sor, SceneResource sr)
        {
            if (sor != null)
            {
                if (sor.Effect != null)
                {
                    object effect = sor.Effect;
                    so.Effect = effect is string ? _effectBuilder.BuildEffect((FastString)(effect as string), sr) : 
                                                   _effectBuilder.BuildEffect(effect as EffectsResource);
                }
            }
        } 
    }
}
