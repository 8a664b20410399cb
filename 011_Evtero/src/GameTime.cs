/*
 * Pairs two mutable TimeSpan fields, TotalTime and ElapsedTime, which the constructor sets
 * together.
 */
using System;

namespace Evtero
{
    public class GameTime
    {
        public GameTime(TimeSpan totalTime, TimeSpan elapsedTime)
        {
            this.TotalTime = totalTime;
            this.ElapsedTime = elapsedTime;
        }

        public TimeSpan TotalTime;
        public TimeSpan ElapsedTime;
    }
}
