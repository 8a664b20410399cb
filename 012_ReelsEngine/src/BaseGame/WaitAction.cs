/*
 * Interval action that does nothing on update and keeps running until Skip is set to true.
 */
using Evtero.Actions;

namespace ReelsEngine.BaseGame
{
    public class WaitAction : AbstractIntervalAction
    {
        protected override void Update(float elapsedtime, float lastupdatetime)
        {
        }

        protected override bool Finished()
        {
            return Skip;
        }

        public bool Skip { get; set; }
    }
}
