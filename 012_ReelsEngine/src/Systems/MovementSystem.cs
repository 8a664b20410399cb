/*
 * Moves every entity that has both Position and Velocity by one velocity step per update. It then
 * recomputes LineIndex from the new vertical position divided by the symbol height. GameTime is
 * not used, so velocity is measured in units per update.
 */
using System;
using Evtero;
using Evtero.Entities;
using ReelsEngine.Components;

namespace ReelsEngine.Systems {
    public class MovementSystem : AbstractSystem {
        private Index positionIndex;
        private Index velocityIndex;
        private Index lineIndex;
        private Filter speedFilter;
        private IArrayHolder<Entity> movable;

        InternalReelsConfig config;

        public MovementSystem(Engine engine, InternalReelsConfig config) : base(engine) {
            positionIndex = engine.GetComponentIndex(ComponentNames.Position);
            velocityIndex = engine.GetComponentIndex(ComponentNames.Velocity);
            lineIndex = engine.GetComponentIndex(ComponentNames.LineIndex);

            speedFilter = engine.GetFilterByIndex(
                positionIndex,
                velocityIndex
                );
            movable = engine.GetEntities(speedFilter);
            this.config = config;
        }

        public override void Update(GameTime time) {
            Entity[] moveArray = movable.Array;
            for (int idx = 0; idx < moveArray.Length; idx++) {
                Vector2D position = moveArray[idx].Get<Vector2D>(positionIndex);
                Vector2D velocity = moveArray[idx].Get<Vector2D>(velocityIndex);


                // Velocity is added unscaled, once per update.
                position.X += velocity.X;
                position.Y += velocity.Y;

                moveArray[idx].Set(positionIndex, position);

                //update position in reel
                int line = (int)(position.Y / config.SymbolSize.Y);

                moveArray[idx].Set(lineIndex, line);
            }
        }
    }
}
