/*
 * Wraps a sound instance as a scene object. It exposes SoundName, Volume and Loop as reflectable
 * properties and Play and Stop as named actions. Each Update folds the parent's scene, image and
 * custom sound models into this object's world values, puts its own sound model into a private
 * copy of the custom model collection, runs the ordered update and then clears the dirty flags. A
 * frame-pulse monitor pauses and resumes the instance. Play starts that monitor only in Monitor
 * mode, while Stop always ends it.
 */
using Evtero.Audio;
using Evtero.Content;

namespace Evtero.Scene
{
    public class BaseSoundSceneObject : SceneObject
    {
        //properties
        private static readonly PropertyMap propertyMap =
            ReflectComponent.CreatePropertyMap<BaseSoundSceneObject>();
        //methods
        private static readonly MethodMap methodMap =
            ReflectComponent.CreateMethodMap<BaseSoundSceneObject>();
        private readonly AudioManager _audioManager;
        private readonly MonitorFramePulse _framePulse;
        //individual SoundModel
        private readonly SoundModel _soundModel;
        //collection of models for backups and custom use.
        private readonly ModelCollection _customModels;
        /// <summary>
        /// Decides whether Play starts the frame-pulse monitor; it is set only by the full
        /// constructor.
        /// </summary>
        private readonly ComponentLifeMode _mode;
        /// <summary>
        /// Stays null until a subclass assigns SoundInstance, so every use below checks for null
        /// first.
        /// </summary>
        private SoundInstance _instance;
        private bool _loop;

        /// <summary>
        /// Returns the static map, so all instances of this type share one registration of
        /// properties.
        /// </summary>
        protected override PropertyMap GetPropertyMap()
        {
            return propertyMap;
        }

        protected override MethodMap GetMethodMap()
        {
            return methodMap;
        }

        protected override void RegisterMethods(MethodMap map)
        {
            // Play and Stop become callable by name through the method map, e.g. from scene data.
            map.Register<BaseSoundSceneObject>("Play", (o) => o.Play());
            map.Register<BaseSoundSceneObject>("Stop", (o) => o.Stop());

            // Passes the map argument on, so base actions land in the same map for this type.
            base.RegisterMethods(map);
        }


        protected override void RegisterProperties(PropertyMap map)
        {
            map.Register<BaseSoundSceneObject, string>(
                "SoundName",
                (o, v) => o.SoundName = v,
                (o) => o.SoundName,
                null
                );
            // Volume writes the local model, not the instance. It reaches audio through the
            // SoundInstance setter or the world volume pushed in UpdateSelf.
            map.Register<BaseSoundSceneObject, float>(
                "Volume",
                (o, v) => o._soundModel.Volume = v,
                (o) => o._soundModel.Volume,
                1.0f
                );
            map.Register<BaseSoundSceneObject, bool>(
                "Loop",
                (o, v) => o.Loop = v,
                o => o.Loop,
                false
                );

            base.RegisterProperties(map);
        }

        public BaseSoundSceneObject()
        {

        }

        /// <summary>
        /// The pulse events are wired before the monitor is handed to the base class, so pause and
        /// resume reach the instance from the first pulse.
        /// </summary>
        public BaseSoundSceneObject(Game game, IContentManager contentManager, AudioManager audioManager, ComponentLifeMode mode)
            : base(game, contentManager)
        {
            _mode = mode;

            //it is not observed anywhere so it does not matter if it has name or not.
            _soundModel = new SoundModel();
            // Reused and cleared on each Update instead of being allocated every frame.
            _customModels = new ModelCollection();

            _framePulse = new MonitorFramePulse(game);
            _framePulse.PausePulsate += this.OnPausePulse;
            _framePulse.ResumePulsate += this.OnResumePulse;

            _audioManager = audioManager;

            ManualFramePulse = _framePulse;
        }

        public string SoundName { get; set; }

        public SoundModel SoundModel
        {
            get { return _soundModel; }
        }

        public AudioManager AudioManager
        {
            get { return _audioManager; }
        }

        public SoundInstance SoundInstance
        {
            get { return _instance; }
            // A newly assigned instance takes the current local Volume and the current Loop flag.
            // It keeps that local volume until the next frame in which the sound model is dirty
            // replaces it with the world volume.
            protected set
            {
                _instance = value;
                if (_instance != null)
                {
                    _instance.Volume = _soundModel.Volume;
                    _instance.Looping = Loop;
                }
            }
        }

        public bool Loop
        {
            get
            {
                return _loop;
            }
            set
            {
                // Forwards the flag to an existing instance so a change applies right away. The
                // stored value covers instances assigned later.
                if (_instance != null)
                {
                    _instance.Looping = value;
                }
                _loop = value;
            }
        }

        public override void Deinitialize()
        {
            // Stopping first also ends the frame monitor before the instance is disposed.
            Stop();

            if (_instance != null)
            {
                _instance.Dispose();
            }

            base.Deinitialize();
        }

        public override void Update(
            GameTime time,
            SceneObjectModel pSceneModel,
            ImageAdjustModel pImageModel,
            ModelCollection pCustomModels)
        {
            //calculate parameters
            if ((pSceneModel.Dirty | Model.Dirty) != SceneObjectModel.DirtyFlags.None)
            {
                // Both scene flag sets are OR-ed, so a change in either the parent or this object
                // triggers a recalculation.
                Model.CalculateWorldParams(pSceneModel);
            }
            if (pImageModel.Dirty | ImageModel.Dirty)
            {
                ImageModel.CalculateWorldParams(pImageModel);
            }

            //Custom Models Preparation
            //SoundModel
            //first, clear custom models. do not use stack-based custom models
            _customModels.Clear();
            //second, copy all the models because at least one model is not specified.
            _customModels.CopyFrom(pCustomModels);

            //get the client custom sound model and calculate the world parameter recursively
            SoundModel cSoundModel = _customModels.GetModel<SoundModel>(ModelCollection.Model.SoundModel);
            // Combines the client's sound model with the local one, giving WorldVolume.
            _soundModel.CalculateWorldParams(cSoundModel);

            //put it in the custom model usages.
            _customModels.SetModel(ModelCollection.Model.SoundModel, _soundModel);

            // Exposes this frame's collection, with this object's sound model in the SoundModel
            // slot, to the base class for use during the update.
            processedCustomModels = _customModels;

            // Dirty flags are reset only after this call, so dirty checks made during it still see
            // this frame's changes.
            UpdateInOrder(time);

            Model.Dirty = SceneObjectModel.DirtyFlags.None;
            ImageModel.Dirty = false;
            _soundModel.Dirty = false;
        }

        protected override void OnActiveChanged(IUpdateable component)
        {
            base.OnActiveChanged(component);
            // Forces the next UpdateSelf to push the world volume again after activation changes.
            _soundModel.Dirty = true;
        }

        protected override void UpdateSelf(GameTime time)
        {
            base.UpdateSelf(time);

            // The volume is pushed only on frames when the sound model is dirty, not on every
            // update.
            if (_instance != null && _soundModel.Dirty)
            {
                // adapt sound volume parameters
                _instance.Volume = _soundModel.WorldVolume;
            }
        }

        public void Play()
        {
            // In other modes Play only starts the instance, with no pause or resume on frame
            // pulses.
            if (_mode == ComponentLifeMode.Monitor)
            {
                _framePulse.StartMonitor();
            }
            if (_instance != null)
            {
                _instance.Play();
            }
        }

        public void Stop()
        {
            if (_instance != null)
            {
                _instance.Stop();
            }
            // Runs even when no instance exists, so monitoring always ends.
            _framePulse.StopMonitor();
        }

        /// <summary>
        /// Pulse handlers pause or resume an existing instance and ignore the GameTime.
        /// </summary>
        private void OnPausePulse(GameTime time)
        {
            if (_instance != null)
            {
                _instance.Pause();
            }
        }

        private void OnResumePulse(GameTime time)
        {
            if (_instance != null)
            {
                _instance.Resume();
            }

        }
    }
}
