/*
 * Builds lookup tables of icon scene objects, and of icon sounds, from two scene trees. For each
 * component number n from 1 upward, it finds static, animated, sticky and long-icon segment
 * objects by name. It puts each one under a new ReferenceModelSceneObject that takes its place in
 * the same parent with the same draw order, then files that wrapper under a key based on n - 1.
 * Animated wrappers get each named animation gathered into a parallel action plus a "repeated"
 * action. Icon() then turns a zero-based icon index into one of these keys, and long icons use
 * index * 100 + segment.
 */
using System.Collections.Generic;
using System.Linq;

using Evtero;
using Evtero.Actions;
using Evtero.Scene;

namespace ReelsEngine
{

    public class DefaultIconModel : IIconModel
    {
        /// <summary>
        /// Keys: staticIcons use n - 1, animIcons use n - 1 and sticky icons use (n - 1) * 100,
        /// longAnimIcons use (n - 1) * 100 + segment, and longStaticIcons use (n - 1) * 100 + 1.
        /// </summary>
        protected Dictionary<int, SceneObject> staticIcons = new Dictionary<int, SceneObject>();
        protected Dictionary<int, SceneObject> animIcons = new Dictionary<int, SceneObject>();
        protected Dictionary<int, SceneObject> longAnimIcons = new Dictionary<int, SceneObject>();
        protected Dictionary<int, SceneObject> longStaticIcons = new Dictionary<int, SceneObject>();
        protected Dictionary<int, BaseSoundSceneObject> sounds = new Dictionary<int, BaseSoundSceneObject>();

        private List<IconDescr> _longIcons;

        public DefaultIconModel(
            SceneObject icons,
            SceneObject soundsScene,
            IIconNameConvention nameConvention,
            List<IconDescr> longIcons,
            params FastString[] animationNames)
        {
            _longIcons = longIcons;
            Init(icons, soundsScene, nameConvention, animationNames);
        }

        private void Init(SceneObject icons, SceneObject soundsScene, IIconNameConvention nameConvention, FastString[] animationNames)
        {
            int iconCount = icons.Components.All.Count;
            // Starts at 1, so component 0 gets no lookup. With 5 components, names 1 to 4 are
            // looked up and stored under keys 0 to 3.
            for (int n = 1; n < iconCount; n++) {
                CreateIcons(n, icons, soundsScene, nameConvention, animationNames);
                CreateSounds(n, soundsScene, nameConvention);
            }
        }

        protected virtual void CreateIcons(int index, SceneObject icons, SceneObject soundsScene,
            IIconNameConvention nameConvention, FastString[] animationNames)
        {
            SceneObject staticIcon = icons.FindById<SceneObject>(nameConvention.GetName(index, false));
            SceneObject animIcon = icons.FindById<SceneObject>(nameConvention.GetName(index, true));
            // The sticky object is found by a fixed prefix plus n, not through the name
            // convention.
            SceneObject stickIcon = icons.FindById<SceneObject>("stickyAnim_" + index);

            // The wrapper is swapped in: the object leaves its parent, goes under the wrapper, and
            // the wrapper joins the parent. Copying DrawOrder keeps it drawn where the original
            // was.
            if (stickIcon != null) {
                ReferenceModelSceneObject pRefModel = new ReferenceModelSceneObject(stickIcon.Game, null);
                SceneObject parent = stickIcon.Parent as SceneObject;
                parent.RemoveChild(stickIcon);
                pRefModel.AddChild(stickIcon);
                parent.AddChild(pRefModel);
                pRefModel.DrawOrder = stickIcon.DrawOrder;

                foreach (FastString animName in animationNames) {
                    CollectActions(pRefModel, animName);
                }

                // For n = 1 this key is 0, the same slot the plain animated icon below writes
                // through the indexer, which replaces the sticky wrapper. For n = 2 the key is
                // 100.
                animIcons.Add((index - 1 ) * 100, pRefModel);
            }

            if (staticIcon != null) {
                ReferenceModelSceneObject refModel = new ReferenceModelSceneObject(staticIcon.Game, null);
                SceneObject parent = staticIcon.Parent as SceneObject;
                parent.RemoveChild(staticIcon);
                refModel.AddChild(staticIcon);
                parent.AddChild(refModel);
                refModel.DrawOrder = staticIcon.DrawOrder;

                // A long icon's static wrapper goes to longStaticIcons, so IconCount does not
                // count it. For n = 3 the key is 201.
                if (_longIcons.Any(longIcon => longIcon.IconIndex == (index - 1)))
                {
                    longStaticIcons.Add((index-1) * 100 + 1, refModel);
                }
                else
                {
                    staticIcons.Add(index - 1, refModel);
                }
            }

            if (animIcon != null) {
                ReferenceModelSceneObject refModel = new ReferenceModelSceneObject(animIcon.Game, null);
                SceneObject parent = animIcon.Parent as SceneObject;
                parent.RemoveChild(animIcon);
                refModel.AddChild(animIcon);
                parent.AddChild(refModel);
                refModel.DrawOrder = animIcon.DrawOrder;

                foreach (FastString animName in animationNames) {
                    CollectActions(refModel, animName);
                }
                // The indexer, unlike Add, replaces an existing entry instead of throwing.
                animIcons[index - 1] = refModel;
            }

            // Segments 0 through the greatest Length over all long icons are tried, not just this
            // icon's own length, and missing names are skipped. With lengths 2 and 3 and n = 4,
            // names ending "_0" to "_3" are tried, and any found go under keys 300 to 303.
            if (_longIcons.Any(longIcon => longIcon.IconIndex == (index - 1))) {
                int maxLength = _longIcons.Max(longIcon => longIcon.Length);
                for (int i = 0; i <= maxLength; ++i) {
                    SceneObject longAnimIcon = icons
                        .FindById<SceneObject>(nameConvention.GetName(index, true) + "_" + i);
                    if (longAnimIcon != null) {
                        int key = (index - 1) * 100 + i;
                        ReferenceModelSceneObject refModel = new ReferenceModelSceneObject(longAnimIcon.Game, null);
                        SceneObject parent = longAnimIcon.Parent as SceneObject;
                        parent.RemoveChild(longAnimIcon);
                        refModel.AddChild(longAnimIcon);
                        parent.AddChild(refModel);
                        refModel.DrawOrder = longAnimIcon.DrawOrder;

                        foreach (FastString animName in animationNames) {
                            CollectActions(refModel, animName);
                        }
                        // Add throws ArgumentException if the key is already present.
                        longAnimIcons.Add(key, refModel);
                    }
                }
            }
        }

        protected virtual void CreateSounds(int index, SceneObject soundsScene, IIconNameConvention nameConvention)
        {
            SceneObject sound = soundsScene.FindById<SceneObject>(nameConvention.GetSoundName(index));
            if (sound != null) {
                // Only the first component is checked. If it is not a BaseSoundSceneObject, no
                // sound is stored for this icon.
                BaseSoundSceneObject soundObject = (sound.Components.All[0] as BaseSoundSceneObject);
                if (soundObject != null) {
                    sounds.Add(index - 1, soundObject);
                }
            }
        }

        protected void CollectActions(SceneObject icon, FastString animName)
        {
            // The gathered action replaces whatever was stored under animName. "repeated" is
            // rewritten for each name, so after the caller's loop it repeats the last name in
            // animationNames.
            ParallelAction animation = icon.CollectParallelAction(animName);
            icon.Actions.Remove(animName);
            icon.Actions.Add(animName, animation);
            icon.Actions["repeated"] = new RepeatAction(animation);
        }

        public virtual int IconCount(int reelIndex)
        {
            // reelIndex is not used, and long icons are not counted because they live in
            // longStaticIcons.
            return staticIcons.Count;
        }

        public virtual SceneObject Icon(int iconIndex, bool animated)
        {
            SceneObject pIconObject = null;
            if (animated) {
                // The plain animated table is checked first, and a hit there is returned before
                // any long-icon key is tried.
                animIcons.TryGetValue(iconIndex, out pIconObject);
                if (_longIcons.Any(longIcon => longIcon.IconIndex == iconIndex)) {
                    // Example: long icon 2 with no plain animation becomes key 201, which is
                    // segment 1 in longAnimIcons.
                    iconIndex = iconIndex * 100 + 1;
                }
                if (pIconObject == null) {
                    longAnimIcons.TryGetValue(iconIndex, out pIconObject);
                }
                return pIconObject;
            }
            // Returns null when neither static table holds the key.
            staticIcons.TryGetValue(iconIndex, out pIconObject);
            if (pIconObject == null) {
                longStaticIcons.TryGetValue(iconIndex, out pIconObject);
            }
            return pIconObject;
            
        }

        public BaseSoundSceneObject GetIconSound(int iconIndex)
        {
            BaseSoundSceneObject sound;
            // On a miss TryGetValue leaves sound null, so callers get null rather than an
            // exception.
            sounds.TryGetValue(iconIndex, out sound);
            return sound;
        }
    }
}
