/*
 * Rebuilds the two icon lists the renderer draws from on each update. It walks entities that have
 * a drawable id and a position, and skips any whose Visible flag is false. Entities with a
 * DrawAnimation action go to the animated list with the animated icon, and the others go to the
 * static list. SetVisible only writes the Visible flag; the command system calls it through its
 * queue. The config parameter is accepted but not stored.
 */
using System;
using Evtero;
using Evtero.Entities;
using ReelsEngine.Components;
using Evtero.Actions;
using ReelsEngine.ReelsSceneObjects;

namespace ReelsEngine.Systems {
    public class UpdateRenderSystem : AbstractSystem {
        private Filter filter;
        private Index drawIndex;
        private Index posIndex;
        private Index visibleIndex;
        private Index animationIndex;
        private Index velocityIndex;

        private IArrayHolder<Entity> drawable;

        private IIconModel iconModel;
        private IReelsIconsObject iconRenderObject;
        private IReelsIconsObject animIconRenderObject;
        

        public UpdateRenderSystem(Engine entitiesEngine, InternalReelsConfig config, IIconModel iconModel, IReelsIconsObject iconRenderObject, IReelsIconsObject animIconRenderObject) : base(entitiesEngine) {
            this.iconModel = iconModel;
            this.iconRenderObject = iconRenderObject;
            this.animIconRenderObject = animIconRenderObject;
            
            drawIndex = entitiesEngine.GetComponentIndex(ComponentNames.DrawableIndex);
            posIndex = entitiesEngine.GetComponentIndex(ComponentNames.Position);
            animationIndex = entitiesEngine.GetComponentIndex(ComponentNames.DrawAnimation);
            visibleIndex = entitiesEngine.GetComponentIndex(ComponentNames.Visible);
            velocityIndex = entitiesEngine.GetComponentIndex(ComponentNames.Velocity);

            filter = entitiesEngine.GetFilterByIndex(new Index[]{
                drawIndex,
                posIndex
            });
            drawable = entitiesEngine.GetEntities(filter);
        }

        public void SetVisible(Entity entity, bool isVisible) {
            entity.Set(visibleIndex, isVisible);
        }

        public override void Update(GameTime time) {
            Entity[] entities = drawable.Array;

            // Both lists are cleared first, so they hold only this update's icons.
            if (animIconRenderObject.DrawableIcons.Count > 0) {
                animIconRenderObject.DrawableIcons.Clear();
            }
            if (iconRenderObject.DrawableIcons.Count > 0) {
                iconRenderObject.DrawableIcons.Clear();
            }

            for (uint i = 0; i < entities.Length; i++) {
                int srcNum = entities[i].Get<int>(drawIndex);
                // The drawable id is used both to look up the icon and as the IconsInfo Id.
                bool visible = entities[i].Get<bool>(visibleIndex);

                if (visible) {
                    Vector2D velocity = entities[i].Get<Vector2D>(velocityIndex);
                    Vector2D pos = entities[i].Get<Vector2D>(posIndex);

                    // A stationary entity is snapped by truncation, so (12.7, -3.4) draws at (12,
                    // -3). A moving entity keeps its fractional position.
                    Vector2D position = Vector2D.Zero.Equals(velocity) ? new Vector2D((int)pos.X, (int)pos.Y) : (pos);
                    
                    // A null DrawAnimation means a static icon, looked up with false. Any action
                    // switches to the animated list and icon, looked up with true.
                    if (entities[i].Get<AbstractIntervalAction>(animationIndex) == null) {
                        IconsInfo src = new IconsInfo() {
                            Icon = iconModel.Icon(srcNum, false),
                            Position = position,
                            Id = srcNum
                        };
                        iconRenderObject.DrawableIcons.Add(src);
                    } else {
                        IconsInfo src = new IconsInfo() {
                            Icon = iconModel.Icon(srcNum, true),
                            Position = position,
                            Id = srcNum                            
                        };
                        animIconRenderObject.DrawableIcons.Add(src);
                    }
                }
            }
        }
    }
}
