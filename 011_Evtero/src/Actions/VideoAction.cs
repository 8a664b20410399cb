/*
 * Runs a VideoPlayer as an interval action: Begin restarts playback from frame zero, the player's
 * Done event marks the action finished, and End calls Finish on the player.
 */
using Evtero.Video;
using OpenTK;

namespace Evtero.Actions
{
	public class VideoAction : AbstractIntervalAction
	{
		private bool finished;
		private bool preferDuration;

		private VideoPlayer player;

		public VideoAction (VideoPlayer player, bool preferDuration):base()
		{
			this.preferDuration = preferDuration;
			this.player = player;
			player.Done += () => finished = true; ;

			// Duration is set in milliseconds, e.g. 250 frames at 25 fps give 250 / 25 * 1000 =
			// 10000; without a decoder the base value stays.
			if (player.VideoDecoder != null)
				Duration = (float)player.VideoDecoder.Description.TotalFrames / player.VideoDecoder.Description.FrameRate * 1000;

		}

		public VideoAction (VideoPlayer player):this(player,false)
		{

		}

		public override void Begin ()
		{
			base.Begin ();
			finished = false;
			player.Start (0);

		}

		public override void End ()
		{
			player.Finish ();
			base.End ();
		}
	
		protected override void Update (float elapsedtime, float lastupdatetime)
		{
			
			// Playback is cut off at Duration only when preferDuration is set.
			if (preferDuration && elapsedTime >= Duration) {
				player.Finish ();
				finished = true;
			}


		}

		protected override bool Finished ()
		{
			return finished;
		}
	}
}
