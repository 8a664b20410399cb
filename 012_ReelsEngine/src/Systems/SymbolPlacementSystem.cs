/*
 * Gives a symbol a new icon when it has wrapped around its reel. The non-zero RelocatedFlag comes
 * from the portal step. The entity's enumeration id moves forward or back by LineCount, and the
 * icon enumerator supplies the drawable id for that reel and new id. SetDrawableId lets a caller
 * set the drawable of one entity, found by reel and enumeration id. Both paths use only entities
 * that carry reel, enumeration, relocated-flag and drawable components.
 */
using System;
using Evtero;
using Evtero.Entities;
using ReelsEngine.Components;
using ReelsEngine.ReelsSceneObjects;


namespace ReelsEngine.Systems {
    public class SymbolPlacementSystem : AbstractSystem {
        private readonly Index _relocatedFlagIndex;
        private readonly Index _groupIdIndex;
        private readonly Index _drawableIdIndex;
        private readonly Index _enumerationIndex;
        private readonly IArrayHolder<Entity> _relocatedHolder;
        private readonly IIconEnumerator _iconEnumerator;
        private readonly InternalReelsConfig _config;

        public SymbolPlacementSystem(Engine engine, IIconEnumerator iconEnumerator, InternalReelsConfig config)
            : base(engine) {
            _iconEnumerator = iconEnumerator;
            _config = config;
            _relocatedFlagIndex = engine.GetComponentIndex(ComponentNames.RelocatedFlag);
            _groupIdIndex = engine.GetComponentIndex(ComponentNames.ReelIndex);
            _drawableIdIndex = engine.GetComponentIndex(ComponentNames.DrawableIndex);
            _enumerationIndex = engine.GetComponentIndex(ComponentNames.EnumerationIndex);
            Filter relocatedFilter = engine.GetFilterByIndex(_groupIdIndex, _enumerationIndex, _relocatedFlagIndex, _drawableIdIndex);
            _relocatedHolder = engine.GetEntities(relocatedFilter);

        }


        /// <summary>
        /// Stops at the first entity whose reel and enumeration id both match; if none matches,
        /// nothing changes.
        /// </summary>
        public void SetDrawableId(int drawableId, int groupId, uint enumerationId) {
            Entity[] entities = _relocatedHolder.Array;
            foreach (Entity entity in entities) {
            	if(groupId==entity.Get<int>(_groupIdIndex)&&enumerationId==entity.Get<uint>(_enumerationIndex)){
            		entity.Set(_drawableIdIndex,drawableId);
            		return;
            	}
            }
        }

        public override void Update(GameTime time) {
            Entity[] entities = _relocatedHolder.Array;
            foreach (Entity entity in entities) {
                int offset = entity.Get<int>(_relocatedFlagIndex);
                if (offset != 0) {
                    uint replacementId = entity.Get<uint>(_enumerationIndex);
                    if (offset > 0) {
                        // Example: with LineCount at 4, an entity with enumeration 7 gets 11 after
                        // a forward wrap and 3 after a backward wrap.
                        replacementId += (uint)_config.LineCount;
                    }
                    else if (offset < 0) {
                        replacementId -= (uint)_config.LineCount;
                    }
                    int reel = entity.Get<int>(_groupIdIndex);
                    // The new enumeration id is stored with the drawable, so the next wrap steps
                    // on from it.
                    int replacementDrawableId = _iconEnumerator.GetNext(reel, replacementId);
                    entity.Set(_enumerationIndex, replacementId);
                    entity.Set(_drawableIdIndex, replacementDrawableId);
                }
            }
        }
    }
}
