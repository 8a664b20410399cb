/*
 * Moves reels from accelerating into braking and advances the braking velocity curves on every
 * update. StopReel and StopEntity pick movable entities by reel, or by reel and line. They remove
 * the entity's acceleration interpolation and attach a BrakingCalculationInfo holding its current
 * position and its MaxVelocity. Update only works on entities that already carry a
 * BrakingInterpolate component. It steps each VelocityInterpolation and copies the value into
 * Velocity. It raises DirectionChange when the vertical velocity flips sign, and it tags finished
 * interpolations with AfterBraking. The entity holders are fetched once in the constructor and
 * their Array is read fresh on each call.
 */
using System;
using Evtero;
using Evtero.Entities;
using ReelsEngine.Components;

namespace ReelsEngine.Systems {
    public class BrakingSystem : AbstractSystem {

        private Index velocityIndex;
        private Index positionIndex;
        private Index reelIndex;
        private Index lineIndex;
        private Index interpolateActionIndex;
        private Index maxVelocityIndex;
        private Filter interpolationFilter;
        private Filter movedFilter;
        private IArrayHolder<Entity> interpolations;
        private IArrayHolder<Entity> movables;
        
        /// <summary>
        /// The empty delegate means the event can be raised with no subscribers and no null check.
        /// </summary>
        public event Action<int> DirectionChange=delegate {};

        public BrakingSystem(Engine engine) : base(engine) {
            velocityIndex = engine.GetComponentIndex(ComponentNames.Velocity);
            positionIndex = engine.GetComponentIndex(ComponentNames.Position);
            reelIndex = engine.GetComponentIndex(ComponentNames.ReelIndex);
            lineIndex = engine.GetComponentIndex(ComponentNames.LineIndex);

            maxVelocityIndex = engine.GetComponentIndex(ComponentNames.MaxVelocity);

            interpolateActionIndex = engine.GetComponentIndex(ComponentNames.BrakingInterpolate);
            interpolationFilter = engine.GetFilterByIndex(
                velocityIndex,
                interpolateActionIndex
                );
            interpolations = engine.GetEntities(interpolationFilter);

            movedFilter = engine.GetFilterByIndex(
                velocityIndex,
                positionIndex,
                reelIndex
                );
            movables = engine.GetEntities(movedFilter);
        }

        /// <summary>
        /// The braking info is seeded with MaxVelocity, not with the entity's current Velocity, so
        /// braking always starts from the configured top speed.
        /// </summary>
        protected virtual void StopEntity(Entity entity) {
            entity.RemoveComponent(ComponentNames.AccelerationInterpolate);

            Vector2D position = entity.Get<Vector2D>(positionIndex);

            Vector2D maxVelocity = entity.Get<Vector2D>(maxVelocityIndex);

            entity.AddComponent(ComponentNames.BrakingCalculationInfo, new BrakingCalculationInfo() {
                Position = position,
                Velocity = maxVelocity,
            });
        }

        /// <summary>
        /// Stops every movable entity whose ReelIndex equals the reel; an unknown reel matches
        /// nothing and does nothing.
        /// </summary>
        public void StopReel(int reel) {
            Entity[] entitiesArray = movables.Array;
            for (int idx = 0; idx < entitiesArray.Length; idx++) {
                if (entitiesArray[idx].Get<int>(reelIndex) == reel) {
                    StopEntity(entitiesArray[idx]);
                }
            }
        }

        /// <summary>
        /// Both ReelIndex and LineIndex must match, so this stops one symbol rather than a whole
        /// reel.
        /// </summary>
        public void StopEntity(int reel, int line) {
            Entity[] entitiesArray = movables.Array;
            for (int idx = 0; idx < entitiesArray.Length; idx++) {
                if (entitiesArray[idx].Get<int>(reelIndex) == reel && entitiesArray[idx].Get<int>(lineIndex) == line) {
                    StopEntity(entitiesArray[idx]);
                }
            }
        }

        public override void Update(GameTime time) {
            Entity[] velocitiesArray = interpolations.Array;
            for (int idx = 0; idx < velocitiesArray.Length; idx++) {
                VelocityInterpolation action = velocitiesArray[idx].Get<VelocityInterpolation>(interpolateActionIndex);
                if (!action.IsDone) {
                    Vector2D oldValue = action.Value;
                    // The interpolation advances by a fixed 1.0 per update and ignores GameTime,
                    // so the length of braking is counted in updates.
                    action.Step(1.0f);
                    velocitiesArray[idx].Set(velocityIndex, action.Value);

                    // The product is negative only when the signs strictly differ. For example, an
                    // old Y of 2 and a new Y of -1 give -2 and fire the event with the entity's
                    // reel. A step that lands exactly on 0 does not fire.
                    if (oldValue.Y * action.Value.Y < 0) {
                        DirectionChange(velocitiesArray[idx].Get<int>(reelIndex));
                    }
                } else {
                    // This runs on every update in which the action is done and the entity still
                    // matches the interpolation filter.
                    velocitiesArray[idx].AddComponent(ComponentNames.AfterBraking, true);
                }
            }
        }

    }
}
