/*
 * Completes the stop of each symbol entity once braking is over. It clears the motion and braking
 * components and snaps Position to the precomputed FinalPosition. It sets EnumerationIndex from
 * FinalEnumerationIndex and DrawableIndex from the enumerator's next value. It records the entity
 * in EntitiesCache under its reel and slot, then removes the stop markers so the entity leaves the
 * filter. EntityStoped is raised for each entity, and ReelStoped is raised when a reel's stop
 * count reaches config.LineCount.
 */
using System;
using System.Collections.Generic;
using ReelsEngine.Components;
using Evtero;
using Evtero.Entities;

namespace ReelsEngine.Systems
{
    public class AfterBrakingSystem : AbstractSystem
    {
        private Index afterBrakingIndex;
        private Index finalPositionIndex;
        private Index reelIndex;
        private Index positionIndex;
        private Index positionInReelIndex;
        private Index finalEnumerationIndex;
        private Index enumerationIndex;
        private Index drawableIndex;

        private Filter afterBrakingFilter;

        private IArrayHolder<Entity> symbols;

        private InternalReelsConfig config;

        private IIconEnumerator enumerator;

        /// <summary>
        /// Indexes entities by position slot in reel
        /// </summary>
        public Dictionary<int, Entity>[] EntitiesCache { get; private set; }
        
        /// <summary>
        /// Stopped entities per reel since the last ReelStoped; each count resets to 0 when its
        /// reel reaches LineCount.
        /// </summary>
        private int[] stopedLineCounts;


        public event Action<int> ReelStoped;
        public event Action<Entity> EntityStoped;

        public AfterBrakingSystem(Engine engine, InternalReelsConfig config, IIconEnumerator enumerator) : base (engine)
        {
            this.config = config;
            this.enumerator = enumerator;

            this.EntitiesCache = new Dictionary<int, Entity>[config.ReelCount];

            for (var i = 0; i < config.ReelCount; i++)
            {
                EntitiesCache[i] = new Dictionary<int, Entity>();
            }

            stopedLineCounts = new int[config.ReelCount];
            
            this.afterBrakingIndex = engine.GetComponentIndex(ComponentNames.AfterBraking);
            this.finalPositionIndex = engine.GetComponentIndex(ComponentNames.FinalPosition);
            this.reelIndex = engine.GetComponentIndex(ComponentNames.ReelIndex);
            this.positionIndex = engine.GetComponentIndex(ComponentNames.Position);
            this.positionInReelIndex = engine.GetComponentIndex(ComponentNames.PositionInReel);
            this.finalEnumerationIndex = engine.GetComponentIndex(ComponentNames.FinalEnumerationIndex);
            this.enumerationIndex = engine.GetComponentIndex(ComponentNames.EnumerationIndex);
            this.drawableIndex = engine.GetComponentIndex(ComponentNames.DrawableIndex);
            

            // Matches entities that carry the AfterBraking marker together with a FinalPosition,
            // ReelIndex and Position.
            this.afterBrakingFilter =
                engine.GetFilterByIndex(
                    this.afterBrakingIndex, this.finalPositionIndex, this.reelIndex, this.positionIndex);
            
            this.symbols = engine.GetEntities(this.afterBrakingFilter);
        }
        
        public override void Update(GameTime time)
        {
            var entities = symbols.Array;

            for (var i = 0; i < entities.Length; i++)
            {
                // Removing Velocity and the braking interpolation stops any further motion from
                // other systems.
                entities[i].RemoveComponent(ComponentNames.BrakingInterpolate);
                entities[i].RemoveComponent(ComponentNames.Velocity);
                entities[i].RemoveComponent(ComponentNames.RelocatedFlag);

                // The entity lands exactly on its final slot position, discarding any leftover
                // drift from braking.
                entities[i].Set(positionIndex, entities[i].Get<Vector2D>(finalPositionIndex));

                var reel = entities[i].Get<int>(reelIndex);
                // PositionInReel is not part of the filter, but Update reads it here, so an entity
                // marked AfterBraking must also carry it.
                var position = entities[i].Get<int>(positionInReelIndex);

                var currEnum = entities[i].Get<uint>(finalEnumerationIndex);
                // The stopped enumeration becomes EnumerationIndex, while the drawn icon comes
                // from the enumerator's next value for that reel.
                var nextEnum = enumerator.GetNext(reel, currEnum);

                entities[i].Set(enumerationIndex, currEnum);
                entities[i].Set(drawableIndex, nextEnum);

                // Keys are slot numbers. A later entity landing in the same slot replaces the
                // earlier one.
                EntitiesCache[reel][position] = entities[i];

                // Removing AfterBraking and FinalPosition takes the entity out of the filter, so
                // each stop is handled once.
                entities[i].RemoveComponent(ComponentNames.FinalPosition);
                entities[i].RemoveComponent(ComponentNames.PositionInReel);
                entities[i].RemoveComponent(ComponentNames.AfterBraking);
                entities[i].RemoveComponent(ComponentNames.CalculationReadyFlag);
                entities[i].RemoveComponent(ComponentNames.FinalEnumerationIndex);

                if (EntityStoped != null)
                    EntityStoped(entities[i]);

                // For example, with LineCount 3 the third stop on a reel raises ReelStoped for it
                // and resets its count to 0.
                var stoppedLines = ++stopedLineCounts[reel];
                
                if (stoppedLines >= config.LineCount)
                {
                    stopedLineCounts[reel] = 0;

                    if (ReelStoped != null)
                        ReelStoped(reel);
                }
            }
        }
    }
}
