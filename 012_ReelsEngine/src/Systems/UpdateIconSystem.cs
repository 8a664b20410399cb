/*
 * Counts symbols that have the CalculationReadyFlag, per reel. When a reel's count reaches
 * LineCount, it refreshes the drawable ids of that reel's symbols that have no PositionInReel,
 * using the icon enumerator. The counters persist between updates. The flag is removed from every
 * processed entity, so each flagged entity is counted once.
 */
using System;
using Evtero;
using Evtero.Entities;
using ReelsEngine.Components;

namespace ReelsEngine.Systems {
    public class UpdateIconSystem : AbstractSystem {
        private Index enumerationIndex;
        private Index drawableIdIndex;
        private Index calculationReadyIndex;
        private Index reelIndex;
        private Index positionInReelIndex;
        private Filter symbolsFilter;
        private IArrayHolder<Entity> symbols;
        private IIconEnumerator iconEnumerator;
        private IReelsConfig config;
        /// <summary>
        /// This holds one counter per reel, indexed by the entity's ReelIndex, so that index must
        /// be below ReelCount.
        /// </summary>
        private int[] reelMask;

        public UpdateIconSystem(Engine entitiesEngine, IIconEnumerator iconEnumerator, IReelsConfig config) : base(entitiesEngine) {
            this.iconEnumerator = iconEnumerator;
            this.config = config;
            this.reelMask = new int[config.ReelCount];

            enumerationIndex = entitiesEngine.GetComponentIndex(ComponentNames.EnumerationIndex);
            calculationReadyIndex = entitiesEngine.GetComponentIndex(ComponentNames.CalculationReadyFlag);
            drawableIdIndex = entitiesEngine.GetComponentIndex(ComponentNames.DrawableIndex);
            reelIndex = entitiesEngine.GetComponentIndex(ComponentNames.ReelIndex);
            positionInReelIndex = entitiesEngine.GetComponentIndex(ComponentNames.PositionInReel);

            symbolsFilter = entitiesEngine.GetFilterByIndex(
                calculationReadyIndex
            );
            symbols = entitiesEngine.GetEntities(symbolsFilter);
        }

        public override void Update(GameTime time) {
            Entity[] entities = symbols.Array;
            for (int idx = 0; idx < entities.Length; idx++) {
                int currentReel = entities[idx].Get<int>(reelIndex);
                // Example: with LineCount at 4, the fourth flagged entity of reel 1, possibly over
                // several updates, resets that reel's counter to 0 and triggers the refresh.
                if (++(reelMask[currentReel]) == config.LineCount) {
                    reelMask[currentReel] = 0;
                    UpdateDrawableIconsID(entities, currentReel);
                }
                entities[idx].RemoveComponent(ComponentNames.CalculationReadyFlag);
            }
        }

        /// <summary>
        /// Only the entities passed in are scanned, which are the flagged ones from this update's
        /// array. Each one is updated only if PositionInReel has no value and its reel matches.
        /// </summary>
        private void UpdateDrawableIconsID(Entity[] entities, int reel) {
            for (int idx =  0; idx < entities.Length; idx++) {
                if (!entities[idx].Get<int?>(positionInReelIndex).HasValue && reel == entities[idx].Get<int>(reelIndex)) {
                    uint nextEnumerationID = entities[idx].Get<uint>(enumerationIndex);
                    int id = iconEnumerator.GetNext(reel, nextEnumerationID);
                    entities[idx].Set(drawableIdIndex, id);
                }
            }
        }
    }
}
