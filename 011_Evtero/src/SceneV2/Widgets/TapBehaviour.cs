/*
 * Turns raw touch steps into taps: a press is reported at once through PointTouch, and the release
 * through PointTouchUp only if the finger never strayed past Threshold in between.
 */
using System;


namespace Evtero.SceneV2.Widgets
{
	public abstract class TapBehaviour
	{
		public Action<Point> PointTouch;
		public Action<Point> PointTouchUp;

		public abstract void OnDown (Point p);
		public abstract void OnMove (Point p1, Point p2);
		public abstract void OnUp (Point p1, Point p2);

		public float Threshold {get;set;}


		protected void DoPointTouch (Point point)
		{
			if (PointTouch != null) {
				PointTouch (point);
			}
		}

		protected void DoPointTouchUp (Point point)
		{
			if (PointTouchUp != null) {
				PointTouchUp (point);
			}
		}
					
	}

	public class DefaultTapBehaviour: TapBehaviour
	{
		private bool capture;
		public DefaultTapBehaviour()
		{
			capture = false;
		}


		public override void OnDown (Point p)
		{

			capture = true;
			DoPointTouch (p);
		}

		public override void OnMove (Point p1, Point p2)
		{
					
			var dx = p1.X - p2.X;
			var dy = p1.Y - p2.Y;
			// Threshold is compared with the squared distance, so a Threshold of 100 cancels the
			// tap after a move of more than 10 units.
			if ((dx * dx + dy * dy) > Threshold)
			{

				capture = false;
			}
		}


		public override void OnUp (Point p1, Point p2)
		{

			if (capture) {
				
				DoPointTouchUp(p2);
			}

		}

	}
}
