/*
 * Starts reel entities from rest and ramps their velocity toward a target, and re-targets the
 * velocity of entities already moving. StartReel and StartEntity attach an AccelerationInterpolate
 * component, and AccelerateReel replaces it on moving entities. Update then advances each
 * interpolation by one fixed step per call and writes the result into Velocity. When an
 * interpolation finishes, Update removes it, raises EntityAccelerated, and counts the finish
 * against its reel. Once a reel's count reaches config.LineCount, Update raises ReelAccelerated
 * and resets that count.
 */
using System;
using ReelsEngine.Components;
using Evtero;
using Evtero.Entities;

namespace ReelsEngine.Systems
{
    public class AcceleratingSystem : AbstractSystem
    {
        private Index velocityIndex;
        private Index velocityInterpolationIndex;
        private Index reelIndex;
        private Index lineIndex;

        private Filter acceleratableFilter;
        private Filter stopedFilter;
        private Filter movedFilter;

        private IArrayHolder<Entity> acceleratables;
        private IArrayHolder<Entity> stopables;
        private IArrayHolder<Entity> movables;

        private InternalReelsConfig config;
        
        /// <summary>
        /// Finished accelerations per reel, indexed by the ReelIndex value, so every reel index
        /// must lie in [0, config.ReelCount).
        /// </summary>
        private int[] acceleratedLineCount;

        //used for notification about all line in reel accelerated
        public event Action<int> ReelAccelerated;
        //used for notification about single entity been accelerated (fast spin)
        public event Action<Entity> EntityAccelerated;

        public AcceleratingSystem(Engine engine, InternalReelsConfig config) : base (engine)
        {
            this.config = config;
            this.acceleratedLineCount = new int[config.ReelCount];

            this.velocityIndex = engine.GetComponentIndex(ComponentNames.Velocity);
            this.velocityInterpolationIndex = engine.GetComponentIndex(ComponentNames.AccelerationInterpolate);
            this.lineIndex = engine.GetComponentIndex(ComponentNames.LineIndex);
            this.reelIndex = engine.GetComponentIndex(ComponentNames.ReelIndex);

            this.acceleratableFilter = engine.GetFilterByIndex(velocityIndex, velocityInterpolationIndex, reelIndex);
            this.acceleratables = engine.GetEntities(this.acceleratableFilter);

            this.stopedFilter = engine.GetFilterByIndex(reelIndex);
            this.stopables = engine.GetEntities(this.stopedFilter);
            
            this.movedFilter = engine.GetFilterByIndex(reelIndex, velocityIndex);
            this.movables = engine.GetEntities(this.movedFilter);
        }

        /// <summary>
        /// Puts the entity into the spinning state at zero speed, with an interpolation from
        /// Vector2D.Zero to velocity over time, shaped by the given easing.
        /// </summary>
        private void StartEntity(Entity entity, Vector2D velocity, float time, Func<float, float, float, float> easing)
        {
            // Dropping any pending braking interpolation keeps the entity from braking and
            // accelerating at the same time when it is restarted during a stop.
            entity.RemoveComponent(ComponentNames.BrakingInterpolate);

            var acceleration =
                new VelocityInterpolation()
                    .WithParameters(time, Vector2D.Zero, velocity, Vector2D.LinearInterpolation)
                    .WithTimeFunction(easing);

            // The starting velocity is Zero, so on the first Update the written value is zero and
            // speed only builds on later steps.
            entity.AddComponent(ComponentNames.Velocity, Vector2D.Zero);
            entity.AddComponent(ComponentNames.MaxVelocity, velocity);
            entity.AddComponent(ComponentNames.RelocatedFlag, 0);
            entity.AddComponent(ComponentNames.AccelerationInterpolate, acceleration);
        }

        /// <summary>
        /// Starts every entity of the reel that carries a ReelIndex, whether or not it is moving,
        /// using the reel's start easing from config.
        /// </summary>
        public void StartReel (int reel, Vector2D velocity, float time)
        {
            var ents = stopables.Array;

            for (var i = 0; i < ents.Length; i++)
            {
                if (ents[i].Get<int>(reelIndex) == reel)
                {
                    StartEntity(ents[i], velocity, time, config.GetStartEasing(reel));
                }
            }
        }

        public void StartEntity(int reel, int line, Vector2D velocity, float time)
        {
            var ents = stopables.Array;

            for (var i = 0; i < ents.Length; i++)
            {
                if (ents[i].Get<int>(reelIndex) == reel && ents[i].Get<int>(lineIndex) == line)
                {
                    StartEntity(ents[i], velocity, time, config.GetStartEasing(reel));
                }
            }
        }

        /// <summary>
        /// Only entities that already have a Velocity are re-targeted; the interpolation runs from
        /// their current velocity to the new one.
        /// </summary>
        public void AccelerateReel(int reel, Vector2D velocity, float time)
        {
            var ents = movables.Array;

            for (var i = 0; i < ents.Length; i++)
            {
                if (ents[i].Get<int>(reelIndex) == reel)
                {
                    var initialVelocity = ents[i].Get<Vector2D>(velocityIndex);
                    
                    var acceleration = new VelocityInterpolation()
                        .WithParameters(time, initialVelocity, velocity, Vector2D.LinearInterpolation)
                        .WithTimeFunction((t, s, dx) => dx * t + s);
                    
                    ents[i].AddComponent(ComponentNames.AccelerationInterpolate, acceleration);
                }
            }
        }

        /// <summary>
        /// Advances by a fixed 1.0 per call rather than by elapsed game time, so the
        /// interpolation's time parameter counts Update calls.
        /// </summary>
        public override void Update(GameTime time)
        {
            var entities = acceleratables.Array;

            for (var i = 0; i < entities.Length; i++)
            {
                var accel = entities[i].Get<VelocityInterpolation>(velocityInterpolationIndex);
                
                if (!accel.IsDone)
                {
                    // The current Value is written before Step, so the velocity set on each call
                    // lags the interpolation by one step.
                    entities[i].Set(velocityIndex, accel.Value);
                    accel.Step(1.0f);
                }
                else
                {
                    // Snapping to EndValue makes the final speed exactly the target, whatever
                    // rounding the interpolation had.
                    entities[i].Set(velocityIndex, accel.EndValue);
                    entities[i].RemoveComponent(ComponentNames.AccelerationInterpolate);

                    if (EntityAccelerated != null)
                        EntityAccelerated(entities[i]);

                    var reel = entities[i].Get<int>(reelIndex);

                    // Counts finishes, not distinct lines. For example, with LineCount 3 the third
                    // finish on reel 1 raises ReelAccelerated(1) and resets the count to 0.
                    if (++acceleratedLineCount[reel] >= config.LineCount)
                    {
                        acceleratedLineCount[reel] = 0;

                        if (ReelAccelerated != null)
                            ReelAccelerated(reel);
                    }
                }
            }
        }
    }
}
