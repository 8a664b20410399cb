/*
 * Extends the wild activator so the stopped reel symbol under a wild is hidden while the wild
 * animates and shown again when it stops.
 */
using System.Collections.Generic;
using Evtero;
using Evtero.Entities;
using Evtero.Scene;

namespace ReelsEngine
{
	public class HideIconUnderWildActivator : AdvancedWildActivator
	{
		public HideIconUnderWildActivator (SceneObject[][] wilds, IReelAnimationNameConvention nameConvention, IEnumerable<IconDescr> wildIndexes) : base(wilds, nameConvention, wildIndexes)
		{
		}

		public HideIconUnderWildActivator(SceneObject[][] wilds, Vector2D symbolSize, SceneObject animIconHolder, IEnumerable<IconDescr> wildIndexes,			
			 IReelAnimationNameConvention nameConvention) : base(wilds, symbolSize, animIconHolder, wildIndexes, nameConvention) {
		}

		/// <summary>
		/// Finds the entity stopped at that reel and position through Engine, which must be set
		/// before Start or Stop runs. Nothing happens when no entity is there.
		/// </summary>
		void SetVisible(int reelIndex, int iconPosition, bool visible) {
			Entity stopedEntity = Engine.GetStopedEntity(reelIndex, iconPosition);
			if (stopedEntity != null) {
				Engine.SetVisible(stopedEntity, visible);
			}
		}

		/// <summary>
		/// Reached only after the base Start passed its guards and the reel has an array. The hook
		/// receives the already incremented icon index, but the hiding uses only reel and position.
		/// </summary>
		protected override void OnStarted(int reelNum, int iconPosition, int iconIndex, int animationNum) {
			base.OnStarted(reelNum, iconPosition, iconIndex, animationNum);
			SetVisible(reelNum, iconPosition, false);
		}

		protected override void OnStoped(int reelNum, int iconPosition, int iconIndex, int animationNum) {
			base.OnStoped(reelNum, iconPosition, iconIndex, animationNum);
			SetVisible(reelNum, iconPosition, true);
		}
	}
}
