/*
 * Plays a sound as an action. The sound name is evaluated against the message context, and the
 * executor for it is shared through SharedExecutes, keyed by shared area and name. When the store
 * yields an executor for that key, it is reused; otherwise the sound is streamed from content,
 * wrapped in a StreamSoundExecute and pushed under that key. Load and Save keep the soundName and
 * sharedArea attributes alongside what the base container persists.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using MinigameEngine.Infrastructure.Executor.Extensions;
using MinigameEngine.Infrastructure.Executor.Message;
using Evtero;
using Evtero.Scene;
using Evtero.Audio;
using MinigameEngine.Infrastructure.Executor.OnceExecute;
using Evtero.Content;

namespace MinigameEngine.Infrastructure.Executor.Container
{
    /// <summary>
    /// Container for sound actions.
    /// </summary>
    class SoundExecuteContainer : BaseExecuteContainer
    {
        public SoundExecuteContainer()
            : base(ExecuteType.Sound)
        {
        }

        public string SoundName { get; set; }

        public string SharedArea { get; set; }

        private const string SoundNameAttribute = "soundName";
        private const string SharedAreaAttribute = "sharedArea";

        protected override IEnumerable<IOnceExecute> GetExecutorCore(SceneObject scene, MessageContext context)
        {
            // Loop and IsInitial come from the base container and apply only when a new executor
            // is created, not when one is popped from the shared store.
            yield return this.CreateSoundExecutor(scene.ContentManager, scene.Game.Platform.AudioManager, context, this.SoundName, this.Loop, this.IsInitial);
        }

        /// <summary>
        /// Create container from xml element.
        /// </summary>
        /// <param name="element">Action element.</param>
        public override void Load(XElement element)
        {
            base.Load(element);
            this.SoundName = element.GetAttributeAsString(SoundNameAttribute);
            this.SharedArea = element.GetAttributeAsString(SharedAreaAttribute);
        }

        /// <summary>
        /// Save container to xml element.
        /// </summary>
        /// <returns>Xml element.</returns>
        public override XElement Save()
        {
            var element = base.Save();

            element.AddAtrribute(SoundNameAttribute, this.SoundName);
            // sharedArea is written only when set, so a container loaded without it saves without
            // it; soundName is always written.
            if (this.SharedArea != null)
            {
                element.AddAtrribute(SharedAreaAttribute, this.SharedArea);
            }

            return element;
        }

        private IOnceExecute CreateSoundExecutor(IContentManager manager, AudioManager audioManager, MessageContext context,
            string soundName, bool loop, bool isInitial)
        {
            // The name may evaluate to several values, but only the first is used; an empty result
            // makes First throw InvalidOperationException.
            var names = context.EvalAsEnumerable<string>(soundName).ToList();
            soundName = names.First();

            var obj = SharedExecutes.Instance.Pop(this.SharedArea, soundName);
            if (obj != null)
            {
                return obj;
            }

            using (var stream = manager.OpenStream(soundName))
            {
                // The new executor carries the same SharedArea and is pushed as well as returned,
                // so a later request for the same area and name can pop it instead of opening the
                // stream again.
                var exec = new StreamSoundExecute(audioManager.CreateSongInstance(stream), loop, isInitial) {SharedArea = this.SharedArea};
                SharedExecutes.Instance.Push(this.SharedArea, soundName, exec);
                return exec;
            }
        }
    }
}
