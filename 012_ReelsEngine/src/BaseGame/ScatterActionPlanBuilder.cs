/*
 * Adds a step to the scatter-win animation that the base builder produces. The anticipator
 * animations are stopped after that animation, and the constructor passes every argument straight
 * to the base class.
 */
using System.Collections.Generic;
using ReelsEngine.Lines;
using Evtero;
using Evtero.Actions;
using ReelsEngine.ReelsSceneObjects;
using ReelsEngine.BaseGame.ReelNetAPI;
using ReelsEngine.BaseGame.Config;

namespace ReelsEngine.BaseGame {
	public class ScatterActionPlanBuilder : BaseActionPlanBuilder {
		public ScatterActionPlanBuilder (
			ReelEngine engine,
			ILineModel lineModel,
			IReelsLinesObject lineRenderer,
			FastString animationName,
			IList<IReelAnimationActivator>anticipatorActivator,
			IReelAnimationActivator wildActivator,
			IReelAnimationActivator featureActivator,
			List<IconDescr> wildIcons,
			IWildEnumerator wildEnumerator) : base (engine, lineModel, lineRenderer, animationName, anticipatorActivator, wildActivator, featureActivator, wildIcons, wildEnumerator) {
		}

		public override AbstractIntervalAction BuildScatterLineAnimation (List<Line> winLines, List<List<int>>viewReels, ISpinConfig config, IAnticipationConfig anticipatorConfig, IReelSoundModel sounds) {
			AbstractIntervalAction animation = base.BuildScatterLineAnimation (winLines, viewReels, config, anticipatorConfig, sounds);
			// The base scatter animation comes first in the SequenceAction, and the
			// anticipator-stop action built from the same anticipation config comes after it.
			return new SequenceAction (
				animation,
				BuildStopAnticipatorAnimations(anticipatorConfig)
			);
		}
	}
}
