/*
 * Plays wild-symbol animations for the icon indices listed in the wild descriptors, using one
 * array of wild scene objects per reel. Start picks a wild from the reel's array, may attach it to
 * the holder and move it to the icon's row, then posts state-machine events to a child icon found
 * by name. Stop posts only the reset event to that icon. AnimationDuration reads the matching
 * state's enter-action duration without touching the scene. After their work, Start and Stop call
 * overridable hooks, which get the icon index after it has been incremented.
 */
using System.Collections.Generic;
using System.Linq;
using Evtero;
using Evtero.Events;
using Evtero.Scene;

namespace ReelsEngine
{
	public class AdvancedWildActivator : IReelAnimationActivator
	{
		private readonly IEnumerable<IconDescr> _wildIndexes;

		private SceneObject[][] _wilds;

		IReelAnimationNameConvention _nameConvention;

		private Vector2D _symbolSize;

		private SceneObject _animIconHolder;

		/// <summary>
		/// Sentinel animation number: when passed, the state name is "cycle" instead of one from
		/// the name convention, and Start does not reposition the wild.
		/// </summary>
		public static int CycleAnimation = int.MaxValue;

		/// <summary>
		/// A null name convention falls back to WildNameConvention.
		/// </summary>
		public AdvancedWildActivator(SceneObject[][] wilds, IReelAnimationNameConvention nameConvention, IEnumerable<IconDescr> wildIndexes)
		{
			if (nameConvention == null)
				nameConvention = new WildNameConvention();

			_wilds = wilds;
			_nameConvention = nameConvention;
			_wildIndexes = wildIndexes;
		}

		/// <summary>
		/// Chains to the other constructor, then keeps the symbol size and holder that Start uses
		/// for attaching and positioning.
		/// </summary>
		public AdvancedWildActivator(SceneObject[][] wilds, Vector2D symbolSize, SceneObject animIconHolder, IEnumerable<IconDescr> wildIndexes,
									 IReelAnimationNameConvention nameConvention)
			: this(wilds, nameConvention, wildIndexes) {
			_symbolSize = symbolSize;
			_animIconHolder = animIconHolder;
		}

		public ReelEngine Engine
		{
			get;
			set;
		}

		/// <summary>
		/// Detaches every non-null wild from its scene parent, skipping null reels and entries; the
		/// arrays themselves are kept.
		/// </summary>
		public void Deinitialize()
		{
			for (var reelIndex = 0; reelIndex < this._wilds.Length; reelIndex++) {
				if (this._wilds[reelIndex] != null) {
					for (var i = 0; i < this._wilds[reelIndex].Length; i++) {
						var so = _wilds[reelIndex][i];
						if (so != null) {
							var parent = so.SceneParent;
							if (parent != null) {
								parent.RemoveChild(so);
							}
						}
					}
				}
			}
		}

		protected virtual void OnStarted(int reelNum, int iconPosition, int iconIndex, int animationNum) {
		}

		protected virtual void OnStoped(int reelNum, int iconPosition, int iconIndex, int animationNum) {
		}

		/// <summary>
		/// Returns 0 for a positive icon index. Otherwise it returns 1 when the array has at least
		/// two entries, else 0. Start and Stop only call it with an incremented positive index, so
		/// they always use entry 0.
		/// </summary>
		protected virtual int GetWildIndex(SceneObject[] wilds, int iconIndex, int iconPosition) {
			int firstIndex = iconIndex > 0 ? 0 : 1;
			if (firstIndex < wilds.Length)
				return firstIndex;

			return 0;
		}

		public virtual void Start(int reelNum, int iconPosition, int iconIndex, int animationNum) {
			// Acts only for listed wild icons, reels inside the array and icon indices above zero.
			if (_wildIndexes.Any(p => p.IconIndex == iconIndex) && reelNum < this._wilds.Length && iconIndex > 0) {
				// From here on the icon index is shifted by one: icon 2 looks up GetIconName(3),
				// posts "<name>_3" and reaches OnStarted as 3.
				iconIndex++;
				var animationName = animationNum == CycleAnimation ? FastString.Make("cycle") : _nameConvention.GetStartStateName(animationNum);
				if (this._wilds[reelNum] == null)
					return;

				var wildIndex = GetWildIndex(this._wilds[reelNum], iconIndex, iconPosition);

				var wild = this._wilds[reelNum][wildIndex];
				if (wild != null) {
					// A wild that is not yet initialized is attached to the holder on first use. Only
					// an activator given a holder and a symbol size places its wilds; built without
					// them, its wilds stay where their scene has them.
					if (!wild.IsInitialized && _animIconHolder != null) {
						_animIconHolder.AddChild(wild);
					}

					// Row placement keeps X and sets Y to symbol height times position, e.g.
					// height 150 at position 2 gives Y 300.
					if (animationNum != AdvancedWildActivator.CycleAnimation && _animIconHolder != null) {
						var posY = _symbolSize.Y * iconPosition;
						wild.Model.Position = new Vector2D(wild.Model.Position.X, posY);
					}

					var icon = wild.FindById<SceneObject>(_nameConvention.GetIconName(iconIndex));
					if (icon != null) {
						// The reset event goes first, then both the plain and the index-suffixed
						// animation name, so the icon may define either state.
						icon.StateMachine.PostEvent(new ParamEvent<FastString>("default"));
						icon.StateMachine.PostEvent(new ParamEvent<FastString>(animationName));
						icon.StateMachine.PostEvent(new ParamEvent<FastString>(animationName + "_" + iconIndex));
					}
				}

				// Called even when the wild entry is null, as long as the reel has an array.
				OnStarted(reelNum, iconPosition, iconIndex, animationNum);
			}
		}

		/// <summary>
		/// Mirrors Start's guard and increment, but only posts the reset event and never moves or
		/// detaches the wild.
		/// </summary>
		public virtual void Stop(int reelNum, int iconPosition, int iconIndex, int animationNum) {
			if (_wildIndexes.Any(p => p.IconIndex == iconIndex) && reelNum < this._wilds.Length && iconIndex > 0) {
				iconIndex++;
				if (this._wilds[reelNum] == null)
					return;

				var wildIndex = GetWildIndex(this._wilds[reelNum], iconIndex, iconPosition);
				var wild = this._wilds[reelNum][wildIndex];
				if (wild != null) {
					var icon = wild.FindById<SceneObject>(_nameConvention.GetIconName(iconIndex));
					if (icon != null) {
						icon.StateMachine.PostEvent(new ParamEvent<FastString>("default"));
					}
				}

				OnStoped(reelNum, iconPosition, iconIndex, animationNum);
			}
		}

		/// <summary>
		/// Unlike Start, it does not reject icon index 0. A reel without an array borrows the first
		/// non-null reel's array, and First throws if every reel's array is null. Only entry 0 is
		/// inspected, and the wild itself stands in when no named child is found. The plain state
		/// name is tried before the suffixed one. The result is 0 when no state matches.
		/// </summary>
		public float AnimationDuration(int reelNumber, int iconPosition, int iconIndex, int animationNumber) {
			if (_wildIndexes.Any(p => p.IconIndex == iconIndex)) {
				var animationName = animationNumber == CycleAnimation ? FastString.Make("cycle") : _nameConvention.GetStartStateName(animationNumber);
				if (reelNumber < this._wilds.Length) {
					iconIndex++;
					var wilds = this._wilds[reelNumber];
					if (wilds == null)
						wilds = this._wilds.First(w => w != null);

					if (wilds != null) {
						var icon = wilds[0].FindById<SceneObject>(_nameConvention.GetIconName(iconIndex)) ?? wilds[0];
						if (icon != null) {
							var s = icon.StateMachine.FindStateById<Evtero.States.State>(animationName) ??
									icon.StateMachine.FindStateById<Evtero.States.State>(animationName + "_" + iconIndex);

							if (s != null)
								return s.EnterAction.Duration;
						}
					}
				}
			}

			return 0f;
		}
	}
}
