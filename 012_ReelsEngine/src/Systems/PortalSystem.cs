/*
 * Wraps moving entities around the slot area in the direction they travel. An entity that passes
 * the far edge is shifted back by one slot size plus one symbol size, so it re-enters just outside
 * the opposite edge. RelocatedFlag is written on every update: 1 for a forward wrap, -1 for a
 * backward wrap and 0 otherwise. Symbol placement reads this flag later.
 */
using System;
using Evtero;
using Evtero.Entities;
using ReelsEngine.Components;
using ReelsEngine.ReelsSceneObjects;

namespace ReelsEngine.Systems {
    public class PortalSystem : AbstractSystem {
        private Index relocatedFlagIndex;
        private Index positionIndex;
        private Index velocityIndex;
        private Filter movableFilter;
        private IArrayHolder<Entity> movable;

        InternalReelsConfig config;

        public PortalSystem(Engine entitiesEngine, InternalReelsConfig config) : base(entitiesEngine) {
            this.config = config;

            relocatedFlagIndex = entitiesEngine.GetComponentIndex(ComponentNames.RelocatedFlag);
            positionIndex = entitiesEngine.GetComponentIndex(ComponentNames.Position);
            velocityIndex = entitiesEngine.GetComponentIndex(ComponentNames.Velocity);
            movableFilter = entitiesEngine.GetFilterByIndex(
                positionIndex,
                velocityIndex
                );
            movable = entitiesEngine.GetEntities(movableFilter);
        }

        public override void Update(GameTime time) {
            Entity[] array = movable.Array;

            for (int idx = 0; idx < array.Length; idx++) {
                Vector2D velocity = array[idx].Get<Vector2D>(velocityIndex);
                Vector2D position = array[idx].Get<Vector2D>(positionIndex);
                // The offset is reset for each entity on each update, so the flag is non-zero only
                // in the update where the wrap happened. If both axes wrap, the Y result
                // overwrites the X result.
                int offset = 0;
                if (velocity.X > 0) {
                    if (position.X > (config.SlotSize.X)) {
                        // Example: with SlotSize.X at 500 and SymbolSize.X at 100, an X of 510
                        // becomes -90, one symbol width or less to the left of the slot.
                        position.X -= (config.SlotSize.X + config.SymbolSize.X);
                        offset = 1;
                    }
                } else if (velocity.X < 0) {
                    if (position.X < -(config.SymbolSize.X)) {
                        position.X += (config.SlotSize.X + config.SymbolSize.X);
                        offset = -1;
                    }
                }
                // Only the direction of travel is checked on each axis; zero velocity on an axis
                // never wraps on that axis.
                if (velocity.Y > 0) {
                    if (position.Y > (config.SlotSize.Y + config.Offset.Y)) {
                        // Example: with SlotSize.Y at 300, SymbolSize.Y at 100 and Offset.Y at 0,
                        // a Y of 305 becomes -95. The bounds on this axis are shifted by Offset.Y.
                        position.Y -= (config.SlotSize.Y + config.SymbolSize.Y);
                        offset = 1;
                    }
                } else if (velocity.Y < 0) {
                    if (position.Y < -config.SymbolSize.Y + config.Offset.Y) {
                        position.Y += (config.SlotSize.Y + config.SymbolSize.Y);
                        offset = -1;
                    }
                }
                array[idx].Set(relocatedFlagIndex, offset);
                array[idx].Set(positionIndex, position);
            }
        }

    }
}
