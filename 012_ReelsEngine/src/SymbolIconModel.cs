/*
 * Builds the lookup from icon and symbol index to scene objects and sounds for the reels. Plain
 * icons are keyed by index from 0 up to iconsCount and multi-cell symbols by GetComplexIndex, all
 * sharing the static, animated and sound dictionaries. Names come from the naming convention, with
 * symbols adding a height-by-width suffix. Each object found is moved under a new wrapper that
 * takes its place in its former parent, and animated wrappers get their named actions collected;
 * the IIconModel members only read the dictionaries.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Evtero;
using Evtero.Actions;
using Evtero.Content;
using Evtero.Scene;

namespace ReelsEngine
{
	public class SymbolIconModel : IIconModel
	{
		/// <summary>
		/// Arguments are base name, height, width: base "A" with height 2 and width 3 gives
		/// "A_2x3".
		/// </summary>
		private const string SymbolNameFormat = "{0}_{1}x{2}";

		public readonly IReadOnlyCollection<Symbol> Symbols;

		private readonly IDictionary<int, SceneObject> _static = new Dictionary<int, SceneObject>();

		private readonly IDictionary<int, SceneObject> _animated = new Dictionary<int, SceneObject>();

		private readonly IDictionary<int, BaseSoundSceneObject> _sounds = new Dictionary<int, BaseSoundSceneObject>();

		/// <summary>
		/// Icon count defaults to the number of components on the icons scene.
		/// </summary>
		public SymbolIconModel(SceneObject iconsScene, SceneObject soundsScene, IIconNameConvention nameConvention, IList<Symbol> superSymbols, params FastString[] animationNames) : this(iconsScene, soundsScene, iconsScene.Components.All.Count, nameConvention, superSymbols, animationNames) { }

		public SymbolIconModel(SceneObject iconsScene, SceneObject soundsScene, int iconsCount, IIconNameConvention nameConvention, IList<Symbol> superSymbols, params FastString[] animationNames)
		{
			Symbols = new ReadOnlyCollection<Symbol>(superSymbols);
			// Icons are collected before symbols; both use Add on shared dictionaries, so a symbol
			// whose complex index equals an icon index makes Add throw.
			CollectIcons(iconsScene, soundsScene, iconsCount, nameConvention, animationNames);
			CollectSymbols(iconsScene, soundsScene, nameConvention, animationNames);
		}

		private void CollectIcons(SceneObject icons, SceneObject soundsScene, int iconsCount, IIconNameConvention nameConvention, FastString[] animationNames)
		{
			for (var i = 0; i < iconsCount; i++)
			{
				var staticId = GetStaticIconName(i, nameConvention);
				var animatedId = GetAnimatedIconName(i, nameConvention);
				var soundId = GetIconSoundName(i, nameConvention);
				CreateIcon(i, icons, staticId, animatedId, animationNames);
				CreateIconSound(i, soundsScene, soundId);
			}
		}

		private void CollectSymbols(SceneObject icons, SceneObject soundsScene, IIconNameConvention nameConvention, FastString[] animationNames)
		{
			foreach (var symbol in Symbols)
			{
				var staticId = GetStaticSymbolName(symbol, nameConvention);
				var animatedId = GetAnimatedSymbolName(symbol, nameConvention);
				var soundId = GetSymbolSoundName(symbol, nameConvention);
				CreateSymbol(symbol, icons, staticId, animatedId, animationNames);
				CreateSymbolSound(symbol, soundsScene, soundId);
			}
		}

		#region Wrapping

		/// <summary>
		/// Icons use the convention's names directly; the symbol variants below format the name of
		/// the symbol's base index with its height and width.
		/// </summary>
		protected virtual string GetStaticIconName(int index, IIconNameConvention nameConvention)
		{
			return nameConvention.GetName(index, false);
		}

		protected virtual string GetAnimatedIconName(int index, IIconNameConvention nameConvention)
		{
			return nameConvention.GetName(index, true);
		}

		protected virtual string GetIconSoundName(int index, IIconNameConvention nameConvention)
		{
			return nameConvention.GetSoundName(index);
		}

		protected virtual string GetStaticSymbolName(Symbol symbol, IIconNameConvention nameConvention)
		{
			return string.Format(SymbolNameFormat, nameConvention.GetName(symbol.Index, false), symbol.Height, symbol.Width);
		}

		protected virtual string GetAnimatedSymbolName(Symbol symbol, IIconNameConvention nameConvention)
		{
			return string.Format(SymbolNameFormat, nameConvention.GetName(symbol.Index, true), symbol.Height, symbol.Width);
		}

		protected virtual string GetSymbolSoundName(Symbol symbol, IIconNameConvention nameConvention)
		{
			return string.Format(SymbolNameFormat, nameConvention.GetSoundName(symbol.Index), symbol.Height, symbol.Width);
		}

		/// <summary>
		/// The static and animated objects are each optional; one not found is simply left out of
		/// its dictionary.
		/// </summary>
		protected virtual void CreateSymbol(Symbol symbol, SceneObject icons, string staticId, string animatedId, FastString[] animationNames)
		{
			var index = symbol.GetComplexIndex();
			var staticSymbol = icons.FindById<SceneObject>(staticId);
			var animatedSymbol = icons.FindById<SceneObject>(animatedId);
			if (staticSymbol != null)
			{
				var wrapped = CreateStaticSymbolWrap(symbol, staticSymbol);
				_static.Add(index, wrapped);
			}
			if (animatedSymbol != null)
			{
				var wrapped = CreateAnimatedSymbolWrap(symbol, animatedSymbol, animationNames);
				_animated.Add(index, wrapped);
			}
		}

		protected virtual void CreateIcon(int index, SceneObject icons, string staticId, string animationId, FastString[] animationNames)
		{
			var staticIcon = icons.FindById<SceneObject>(staticId);
			var animatedIcon = icons.FindById<SceneObject>(animationId);
			if (staticIcon != null)
			{
				var wrapped = CreateStaticIconWrap(index, staticIcon);
				_static.Add(index, wrapped);
			}
			if (animatedIcon != null)
			{
				var wrapped = CreateAnimatedIconWrap(index, animatedIcon, animationNames);
				_animated.Add(index, wrapped);
			}
		}

		protected virtual SceneObject CreateStaticSymbolWrap(Symbol symbol, SceneObject staticSymol)
		{
			return CreateStaticIconWrap(symbol.GetComplexIndex(), staticSymol);
		}

		/// <summary>
		/// The icon is detached, placed in a new wrapper built without a content manager, and the
		/// wrapper is added to the old parent; that parent must be a SceneObject, or the as cast
		/// gives null and RemoveChild throws.
		/// </summary>
		protected virtual SceneObject CreateStaticIconWrap(int index, SceneObject staticIcon)
		{
			var wrapper = new ReferenceModelSceneObject(staticIcon.Game, (IContentManager)null);
			var parent = staticIcon.Parent as SceneObject;
			parent.RemoveChild(staticIcon);
			wrapper.AddChild(staticIcon);
			parent.AddChild(wrapper);
			return wrapper;
		}

		protected virtual SceneObject CreateAnimatedSymbolWrap(Symbol symbol, SceneObject animatedSymbol, FastString[] animationNames)
		{
			return CreateAnimatedIconWrap(symbol.GetComplexIndex(), animatedSymbol, animationNames);
		}

		/// <summary>
		/// Wraps like the static case, then collects each named animation on the wrapper.
		/// </summary>
		protected virtual SceneObject CreateAnimatedIconWrap(int index, SceneObject animatedIcon, FastString[] animationNames)
		{
			var wrapper = new ReferenceModelSceneObject(animatedIcon.Game, (IContentManager)null);
			var parent = animatedIcon.Parent as SceneObject;
			parent.RemoveChild(animatedIcon);
			wrapper.AddChild(animatedIcon);
			parent.AddChild(wrapper);
			foreach (var animationName in animationNames)
			{
				CollectAction(wrapper, animationName);
			}
			return wrapper;
		}

		/// <summary>
		/// Only the found object's first component is used, and only if it is a
		/// BaseSoundSceneObject; otherwise no sound is stored for the index.
		/// </summary>
		protected virtual void CreateIconSound(int index, SceneObject soundsScene, string soundId)
		{
			var staticSoundSceneObject = soundsScene.FindById<SceneObject>(soundId);
			if (staticSoundSceneObject != null)
			{
				var soundComp = staticSoundSceneObject.Components.All[0] as BaseSoundSceneObject;
				if (soundComp != null)
				{
					_sounds.Add(index, soundComp);
				}
			}
		}

		protected virtual void CreateSymbolSound(Symbol symbol, SceneObject soundsScene, string soundId)
		{
			CreateIconSound(symbol.GetComplexIndex(), soundsScene, soundId);
		}

		/// <summary>
		/// The collected parallel action replaces any action already under that name, and
		/// "repeated" is overwritten on each call, so with several names it repeats the last one.
		/// </summary>
		protected void CollectAction(SceneObject icon, FastString animName)
		{
			var anim = icon.CollectParallelAction(animName);
			icon.Actions.Remove(animName);
			icon.Actions.Add(animName, anim);
			icon.Actions[(FastString)"repeated"] = new RepeatAction(anim);
		}

		#endregion

		#region IIconModel Members

		/// <summary>
		/// Ignores reelIndex and counts every static entry, icons and symbols alike.
		/// </summary>
		public virtual int IconCount(int reelIndex)
		{
			return _static.Count;
		}

		/// <summary>
		/// Returns null when nothing of the requested kind was stored under the index.
		/// </summary>
		public virtual SceneObject Icon(int iconIndex, bool animated)
		{
			SceneObject scene = null;
			if (animated)
			{
				_animated.TryGetValue(iconIndex, out scene);
			}
			else
			{
				_static.TryGetValue(iconIndex, out scene);
			}
			return scene;
		}

		/// <summary>
		/// Null when no sound was stored for the index.
		/// </summary>
		public BaseSoundSceneObject GetIconSound(int iconIndex)
		{
			BaseSoundSceneObject result;
			_sounds.TryGetValue(iconIndex, out result);
			return result;
		}

		#endregion
	}
}
