/*
 * Keeps a list of components and lazily builds cached, ordered arrays of the active updateable
 * ones and the visible drawable ones. Add and Remove hook each component's state and order events,
 * so any change to those marks the matching cache dirty. The Updateable and Drawable getters
 * rebuild only when dirty and otherwise hand back the same array. ComponentAdded and
 * ComponentRemoved tell subscribers about membership changes, and a static option picks between a
 * LINQ stable sort and an in-place Array.Sort.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Evtero
{
    /// <summary>
    /// Orders updateables by ascending UpdateOrder through subtraction; for example, orders 3 and 7
    /// give -4, so the first sorts earlier.
    /// </summary>
    internal class UpdateableComparer : IComparer<IUpdateable>
    {
        public int Compare(IUpdateable x, IUpdateable y)
        {
            return x.UpdateOrder - y.UpdateOrder;
        }
    }

    internal class DrawableComparer : IComparer<IDrawable>
    {
        public int Compare(IDrawable x, IDrawable y)
        {
            return x.DrawOrder - y.DrawOrder;
        }
    }

    /// <summary>
    /// Shared comparers and empty arrays, so a rebuild with nothing to return allocates nothing.
    /// </summary>
    public static class GameComponentCollectionOptions
    {
        internal static readonly UpdateableComparer UpdateableComparer = new UpdateableComparer();
        internal static readonly DrawableComparer DrawableComparer = new DrawableComparer();
        internal static readonly IUpdateable[] EmptyUpdateable = new IUpdateable[0];
        internal static readonly IDrawable[] EmptyDrawable = new IDrawable[0];
        /// <summary>
        /// When true, the getters use OrderBy, which keeps insertion order among equal orders; when
        /// false, they use Array.Sort, which does not guarantee that.
        /// </summary>
        public static bool StableSort = true;
    }

    public class GameComponentCollection<T> : IReadOnlyGameComponentCollection<T>
    {
        /// <summary>
        /// Holds every added component in insertion order; the sorted arrays are derived from it.
        /// </summary>
        List<T> all;

        IUpdateable[] sortedUpdateable;
        IDrawable[] sortedDrawable;

        /// <summary>
        /// Dirty flags; while one is set, the next read of the matching getter rebuilds its cache.
        /// </summary>
        bool updateableCollectionChanged;
        bool drawableCollectionChanged;

        /// <summary>
        /// A change to Active or UpdateOrder only marks the cache dirty; sorting waits until
        /// Updateable is read.
        /// </summary>
        void OnUpdateableStateChanged(IUpdateable component)
        {
            updateableCollectionChanged = true;
        }

        void OnDrawableStateChanged(IDrawable drawable)
        {
            drawableCollectionChanged = true;
        }

        public GameComponentCollection()
        {
            all = new List<T>();

            // Both flags start dirty so the first read builds the arrays rather than returning
            // null.
            updateableCollectionChanged = true;
            drawableCollectionChanged = true;
        }

        public void Add(T component)
        {
            // A null component is ignored and raises no event; a component added twice is listed
            // twice.
            if (component != null)
            {
                all.Add(component);

                // A component that is both updateable and drawable goes through both branches and
                // so ends up in both caches.
                if (component is IUpdateable)
                {
                    IUpdateable aux = component as IUpdateable;
                    aux.ActiveChanged += OnUpdateableStateChanged;
                    aux.UpdateOrderChanged += OnUpdateableStateChanged;
                    updateableCollectionChanged = true;
                }

                if (component is IDrawable)
                {
                    IDrawable aux = component as IDrawable;
                    aux.VisibleChanged += OnDrawableStateChanged;
                    aux.DrawOrderChanged += OnDrawableStateChanged;
                    drawableCollectionChanged = true;
                }

                if (ComponentAdded != null)
                    ComponentAdded(component);
            }
        }

        /// <summary>
        /// Unhooks the events and marks the affected caches dirty before removing. ComponentRemoved
        /// is raised from the finally block, so subscribers hear of the removal even when the
        /// component was not in the list.
        /// </summary>
        public void Remove(T component, ComponentRemoveMode mode = ComponentRemoveMode.Deinitialize)
        {
            if (component != null)
            {
                if (component is IUpdateable)
                {
                    IUpdateable aux = component as IUpdateable;
                    aux.ActiveChanged -= OnUpdateableStateChanged;
                    aux.UpdateOrderChanged -= OnUpdateableStateChanged;
                    updateableCollectionChanged = true;
                }

                if (component is IDrawable)
                {
                    IDrawable aux = component as IDrawable;
                    aux.VisibleChanged -= OnDrawableStateChanged;
                    aux.DrawOrderChanged -= OnDrawableStateChanged;
                    drawableCollectionChanged = true;
                }

                try
                {
                    all.Remove(component);
                }
                catch (ArgumentOutOfRangeException)
                {
                    //Ignore
                }
                finally
                {
                    if (ComponentRemoved != null)
                        ComponentRemoved(component, mode);
                }
            }
        }

        /// <summary>
        /// Raises ComponentRemoved for each component in list order before clearing, so handlers
        /// can still see the full list through All.
        /// </summary>
        public void RemoveAll(ComponentRemoveMode mode = ComponentRemoveMode.Deinitialize)
        {
            updateableCollectionChanged = true;
            drawableCollectionChanged = true;

            if (ComponentRemoved != null)
                for (int i = all.Count, j = 0; j < i; j++)
                    ComponentRemoved(all[j], mode);

            all.RemoveAll(c => true);
        }

        /// <summary>
        /// Returns the live list, not a copy; changing it directly bypasses the event hooks and
        /// dirty flags.
        /// </summary>
        public List<T> All
        {
            get { return all; }
        }

        /// <summary>
        /// Copies the components that are T0 into a new list, so the LINQ query in the getters
        /// works on a snapshot.
        /// </summary>
        IList<T0> CopyLocalCollection<T0>() where T0 : class
        {
            var collection = new List<T0>();
            try
            {
                for (int i = 0; i < all.Count; i++)
                    if (all[i] is T0) collection.Add(all[i] as T0);
            }
            catch (IndexOutOfRangeException)
            {
            }
            return collection;
        }

        public IUpdateable[] Updateable
        {
            get
            {
                // Rebuilds only when dirty; otherwise returns the same array instance as the last
                // call.
                if (updateableCollectionChanged)
                {
                    if (all.Count > 0)
                    {
                        if (GameComponentCollectionOptions.StableSort)
                        {
                            // Drops nulls first, then inactive components, then orders the rest
                            // stably by UpdateOrder; for example, orders 2, 1, 2 for A, B, C give
                            // B, A, C.
                            var collection = CopyLocalCollection<IUpdateable>();
                            sortedUpdateable =
                                collection.Where(i => i != null)
                                .Cast<IUpdateable>()
                                .Where(i => i.Active)
                                .OrderBy(i => i.UpdateOrder)
                                .ToArray();
                        }
                        else
                        {
                            // Sized for the case where every component is an active updateable;
                            // only the first updateableCount slots get filled.
                            var updateableArray = new IUpdateable[all.Count];

                            int updateableCount = 0;
                            for (int i = 0; i < all.Count; i++)
                            {
                                var updateable = all[i] as IUpdateable;
                                if (updateable != null
                                    && updateable.Active)
                                {
                                    updateableArray[updateableCount++] = updateable;
                                }
                            }
                            if (updateableCount > 0)
                            {
                                // Sorts only the filled range, since zero or one entries need no
                                // sort.
                                if (updateableCount > 1)
                                    Array.Sort(updateableArray, 0, updateableCount, GameComponentCollectionOptions.UpdateableComparer);

                                // If every component qualified, the working array is already the
                                // exact size and is kept. Otherwise the filled prefix is copied
                                // into a right-sized array; for example, 5 components with 3
                                // active updateables give a 3-element array.
                                if (updateableCount == all.Count)
                                {
                                    sortedUpdateable = updateableArray;
                                }
                                else
                                {
                                    sortedUpdateable = new IUpdateable[updateableCount];
                                    Array.Copy(updateableArray, 0, sortedUpdateable, 0, updateableCount);
                                }
                            }
                            else
                            {
                                sortedUpdateable = GameComponentCollectionOptions.EmptyUpdateable;
                            }
                        }

                    }
                    else
                    {
                        sortedUpdateable = GameComponentCollectionOptions.EmptyUpdateable;
                    }

                    // Cleared after the rebuild; the cache stays valid until an event, Add, Remove
                    // or RemoveAll sets the flag again.
                    updateableCollectionChanged = false;
                }

                return sortedUpdateable;
            }
        }

        /// <summary>
        /// Mirrors Updateable, using Visible and DrawOrder in place of Active and UpdateOrder, with
        /// the same caching, filtering and choice of sort.
        /// </summary>
        public IDrawable[] Drawable
        {
            get
            {
                if (drawableCollectionChanged)
                {


                    if (all.Count > 0)
                    {
                        if (GameComponentCollectionOptions.StableSort)
                        {
                            var collection = CopyLocalCollection<IDrawable>();
                            sortedDrawable =
                                collection.Where(i => i != null)
                                .Cast<IDrawable>()
                                .Where(i => i.Visible)
                                .OrderBy(i => i.DrawOrder)
                                .ToArray();
                        }
                        else
                        {
                            // Uses the same sizing and prefix copy as the updateable branch; for
                            // example, 4 components that are all visible drawables keep this array
                            // as it is.
                            var drawableArray = new IDrawable[all.Count];

                            int drawableCount = 0;
                            for (int i = 0; i < all.Count; i++)
                            {
                                var drawable = all[i] as IDrawable;
                                if (drawable != null && drawable.Visible)
                                {
                                    drawableArray[drawableCount++] = drawable;
                                }
                            }
                            if (drawableCount > 0)
                            {
                                if (drawableCount > 1)
                                    Array.Sort(drawableArray, 0, drawableCount, GameComponentCollectionOptions.DrawableComparer);

                                if (drawableCount == all.Count)
                                {
                                    sortedDrawable = drawableArray;
                                }
                                else
                                {
                                    sortedDrawable = new IDrawable[drawableCount];
                                    Array.Copy(drawableArray, 0, sortedDrawable, 0, drawableCount);
                                }
                            }
                            else
                            {
                                sortedDrawable = GameComponentCollectionOptions.EmptyDrawable;
                            }
                        }

                    }
                    else
                    {
                        sortedDrawable = GameComponentCollectionOptions.EmptyDrawable;
                    }

                    drawableCollectionChanged = false;
                }

                return sortedDrawable;
            }
        }

        /// <summary>
        /// Raised after a non-null component is appended.
        /// </summary>
        public event Action<T> ComponentAdded;
        /// <summary>
        /// Raised for each removed component, with the mode given to Remove or RemoveAll.
        /// </summary>
        public event Action<T, ComponentRemoveMode> ComponentRemoved;
    }
}
