/*
 * A scene object that places its tracked children end to end along one axis and sizes itself to
 * fit. Children added through Add or Insert become scene children and also join an ordered list.
 * Layout walks that list and sets each child's coordinate on the chosen axis to the sum of the
 * sizes before it. It then derives the layout's own size from the last child. Layout runs
 * automatically only in Initialize, so after children change a caller must call it again.
 */
using System;
using System.Collections.Generic;
using Evtero;
using Evtero.Content;
using Evtero.Scene;

namespace BrivaRix.Common.Widgets
{
    public class LinearLayout : SceneObject
    {
        public enum Direction 
        {
            Horizontal,
            Vertical
        }

        readonly private Direction _direction;
        /// <summary>
        /// Layout order, kept apart from the scene's child collection. Only children in this list
        /// are positioned.
        /// </summary>
        readonly private List<SceneObject> _childs;

        public int GetChildsCount()
        {
            return _childs.Count;
        }

        /// <summary>
        /// The index counts in layout order, not in scene-child order.
        /// </summary>
        public Vector2D GetChildPosition(int i)
        {
            return _childs[i].Model.Position;
        }

        public Size GetChildSize(int i)
        {
            return _childs[i].Model.Size;
        }

        public LinearLayout(Game game, IContentManager contentManager, Direction direction) : base(game, contentManager)
        {
            _direction = direction;
            _childs = new List<SceneObject>();
        }

        public void Layout()
        {
            Vector2D pos = Vector2D.Zero;
            foreach(SceneObject child in _childs)
            {
                if (_direction == Direction.Horizontal)
                {
                    // Coordinates already within 0.01 of the target are left alone, so repeated
                    // Layout calls skip assignments that change nothing. The other axis coordinate
                    // is kept as it is.
                    if(Math.Abs(child.Model.Position.X - pos.X) > 0.01F)
                    {
                        child.Model.Position = new Vector2D(pos.X, child.Model.Position.Y);
                    }
                    // Example: widths 50 and 30 put the children at X 0 and X 50 and leave the
                    // running total at 80.
                    pos.X += child.Model.Size.Width;
                }
                else
                {
                    if(Math.Abs(child.Model.Position.Y - pos.Y) > 0.01F)
                    {
                        child.Model.Position = new Vector2D(child.Model.Position.X, pos.Y);
                    }
                    pos.Y += child.Model.Size.Height;
                }
            }
            if(_childs.Count > 0)
            {
                SceneObject last = _childs[_childs.Count - 1];
                // Both dimensions come from the last child only. In the horizontal example the
                // width is 50 + 30 = 80, and the height is the last child's Y plus its height,
                // with earlier children's heights not considered.
                Size size = new Size((int)last.Model.Position.X + last.Model.Size.Width, (int)last.Model.Position.Y + last.Model.Size.Height);
                if(Model.Size.Width != size.Width || Model.Size.Height != size.Height)
                {
                    Model.Size = size;
                }
            }
            else if(Model.Size.Width != Size.Empty.Width || Model.Size.Height != Size.Empty.Height)
            {
                Model.Size = Size.Empty;
            }
        }

        #region Overrides of Evtero.Scene.SceneObject

        public override void Initialize()
        {
            base.Initialize();

            Layout();
        }

        #endregion
        
        public void Add(SceneObject child)
        {
            AddChild(child);
            _childs.Add(child);
        }

        public void Remove(SceneObject child)
        {
            // Detach takes the child off the scene without disposing it, and the child also leaves
            // the layout order.
            RemoveChild(child, ComponentRemoveMode.Detach);
            _childs.Remove(child);
        }

        public void Insert(int index, SceneObject child)
        {
            // AddChild appends to the scene children, while the layout list puts the child at
            // index, which must lie between 0 and the current count.
            AddChild(child);
            _childs.Insert(index, child);
        }

        /// <summary>
        /// By default children are detached rather than disposed, and the layout order is emptied
        /// as well.
        /// </summary>
        public void RemoveAll(ComponentRemoveMode mode = ComponentRemoveMode.Detach)
        {
            RemoveAllChildren(mode);
            _childs.Clear();
        }
    }
}
