/*
 * Holds plain reel layout values plus per-reel easing arrays sized by reelCount, and sets FPS to
 * 60 by default. The set methods store easings into those arrays. The get methods return
 * Sine.EaseOut for every start and Back.EaseInOut for every stop, whatever the reel index, and
 * nothing in this class reads the arrays.
 */
using System;

using Evtero;
using Evtero.Tweeners;

namespace ReelsEngine
{
    public class DefaultReelsConfig : IReelsConfig
    {
        private Func<float, float, float, float>[] startEasings;
        private Func<float, float, float, float>[] stopEasings;

        public Vector2D SlotSize { get; set; }

        public Vector2D SymbolSize { get; set; }

        /// <summary>
        /// The constructor does not set Offset, so it keeps its default value until assigned.
        /// </summary>
        public Vector2D Offset { get; set; }

        public float FPS { get; set; }

        public int ReelCount { get; set; }
        
        public int LineCount { get; set; }

        public DefaultReelsConfig(Vector2D slotSize,Vector2D symbolSize, int reelCount, int lineCount)
        {
            // The arrays are sized once here, and assigning ReelCount later does not resize them.
            startEasings = new Func<float, float, float, float>[reelCount];
            stopEasings = new Func<float, float, float, float>[reelCount];
            SlotSize = slotSize;
            SymbolSize = symbolSize;
            ReelCount = reelCount;
            LineCount = lineCount;
            FPS = 60f;
        }

        public void SetStartEasing(int reelIndex, Func<float, float, float, float> easing)
        {
            // Indexes at or above ReelCount are ignored without an error.
            if (reelIndex < ReelCount)
            {
                startEasings[reelIndex] = easing;
            }
        }

        public void SetStopEasing(int reelIndex, Func<float, float, float, float> easing)
        {
            if (reelIndex < ReelCount) {
                stopEasings[reelIndex] = easing;
            }
        }

        public Func<float, float, float, float> GetStartEasing(int reelIndex)
        {
            return Sine.EaseOut;
        }

        public Func<float, float, float, float> GetStopEasing(int reelIndex)
        {
            return Back.EaseInOut;
        }
    }
}
