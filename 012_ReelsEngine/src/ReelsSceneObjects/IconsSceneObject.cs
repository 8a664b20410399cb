/*
 * Draws a list of icon scene objects in one pass. Before drawing, the list is sorted by a
 * comparer, by default by Y and then by the icon's DrawOrder. Each icon is then positioned,
 * updated against this object's model and drawn. The pass reports whether any icon interrupts the
 * sprite batch.
 */
namespace ReelsEngine.ReelsSceneObjects
{
    using System.Collections.Generic;
    using System;
    using Evtero.Graphics;
    using Evtero.Scene;
    using Evtero;
    using Evtero.Content;

    public class IconsSceneObject : SceneObject, IReelsIconsObject
    {
        protected ImageAdjustModel imageModel;

        public IconsSceneObject(Game game, IContentManager manager)
            : this(game, manager, (IComparer<IconsInfo>)null)
        {

        }

        public IconsSceneObject(Game game, IContentManager manager, IComparer<IconsInfo> iconDrawOrderComparer)
            : base(game, manager)
        {
            imageModel = new ImageAdjustModel();
            // The adjust model is built once here with null and reused for every icon update in
            // DrawSelf.
            imageModel.CalculateWorldParams(null);

            DrawableIcons = new List<IconsInfo>();
            // A null comparer from either constructor falls back to IconComparer. Only later
            // assignment to the property can make it null, and then DrawSelf skips sorting.
            IconDrawOrderComparer = iconDrawOrderComparer ?? new IconComparer();
        }

        public List<IconsInfo> DrawableIcons { get; set; }

        public IComparer<IconsInfo> IconDrawOrderComparer
        {
            get; set;
        }

        protected override bool DrawSelf(GameTime time, SpriteBatchManager manager)
        {
            bool useFlushMode = false;

            if (this.DrawableIcons != null)
            {
                if (this.IconDrawOrderComparer != null)
                {
                    // Sorts DrawableIcons in place every frame, so callers see the list reordered.
                    // List.Sort is unstable, so icons that compare equal may swap.
                    this.DrawableIcons.Sort(this.IconDrawOrderComparer);
                }

                int count = this.DrawableIcons.Count;
                for (int i = 0; i < count; i++)
                {
                    var icon = this.DrawableIcons[i].Icon;

                    if (icon != null)
                    {
                        // The stored position is copied onto the icon's model before Update, so
                        // the update uses this frame's position.
                        icon.Model.Position = this.DrawableIcons[i].Position;

                        icon.Update(time, base.model, imageModel, null);

                        icon.Draw(time, manager);

                        // Becomes true if any drawn icon reports IsInterruptBatch, telling the
                        // caller to flush.
                        useFlushMode |= icon.IsInterruptBatch;
                    }
                }
            }

            return useFlushMode;
        }

        public override void Deinitialize()
        {
            base.Deinitialize();

            int count = this.DrawableIcons.Count;

            for (int i = 0; i < count; i++)
            {
                var icon = this.DrawableIcons[i].Icon;

                if (icon != null)
                {
                    icon.Deinitialize();
                }
            }
        }
    }

    class IconComparer : IComparer<IconsInfo>
    {
        public int Compare(IconsInfo a, IconsInfo b)
        {
            // With equal Y and a null Icon on either side, this returns 0. DrawOrder is compared
            // only when both icons exist.
            int c = a.Position.Y.CompareTo(b.Position.Y);

            if (c != 0 || a.Icon == null || b.Icon == null)
                return c;

            return a.Icon.DrawOrder.CompareTo(b.Icon.DrawOrder);
        }
    }
}
