/*
 * Subclasses receive Down, Move and Up positions plus the sizes from SetParams, and report results
 * through the ChangePosition and ScrollFinished events.
 */
using System;
using OpenTK;

namespace Evtero.SceneV2.Widgets
{
    public abstract class ScrollBehavior
    {
        public abstract void Down(Vector2D position);
        public abstract void Move(Vector2D position, float dx, float dy, float dt, bool animated);
        public abstract void Up(Vector2D position, float dx, float dy, float dt);
        public abstract void SetParams(Size scrollSize, Size contentSize);

        public event Action<Vector2D> ChangePosition;
        public event Action ScrollFinished;

        /// <summary>
        /// Raises ChangePosition with the new position; with no subscribers nothing happens.
        /// OnScrollFinished behaves the same way.
        /// </summary>
        protected void OnChangePosition(Vector2D position)
        {
            if (ChangePosition != null)
            {
                ChangePosition(position);
            }
        }

        protected void OnScrollFinished()
        {
            if (ScrollFinished != null)
            {
                ScrollFinished();
            }
        }
    }
}
