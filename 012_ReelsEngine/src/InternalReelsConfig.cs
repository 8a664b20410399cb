/*
 * Wraps another config and passes most values straight through. It works out its own line count
 * and slot size from the wrapped config. The line count is enough symbol rows to cover the slot
 * height, plus one, plus whole rows covered by the vertical offset. The slot height then becomes
 * exactly lineCount - 1 symbol rows.
 */
using System;

using Evtero;

namespace ReelsEngine
{
    public class InternalReelsConfig : IReelsConfig
    {
        protected IReelsConfig config;

        protected Vector2D slotSize;

        protected int lineCount;

        private Vector2D offset;

        /// <summary>
        /// Nothing in this class assigns this field, and it is separate from the constructor's
        /// local additionalLine.
        /// </summary>
        protected int additionalLines;

        public InternalReelsConfig(IReelsConfig config)
        {
            this.config = config;
            // The cast truncates. Slot height 300, symbol height 100 and offset -50 give 0 extra
            // rows and 3 + 1 = 4 lines. An offset of 150 gives 1 extra row and 5 lines.
            int additionalLine = (int)(Math.Abs(config.Offset.Y) / config.SymbolSize.Y);
            lineCount = (int)Math.Ceiling(config.SlotSize.Y / config.SymbolSize.Y) + 1 + additionalLine;

            // The width is kept, and the height is rounded to whole rows: 4 lines give 100 * 3 =
            // 300.
            slotSize = new Vector2D(config.SlotSize.X, config.SymbolSize.Y * (lineCount - 1));
        }

        public virtual int ReelCount
        {
            get { return config.ReelCount; }
        }

        public virtual int LineCount
        {
            get { return lineCount; }
        }

        public virtual Vector2D SlotSize
        {
            get { return slotSize; }
        }

        public virtual Vector2D SymbolSize
        {
            get { return config.SymbolSize; }
        }

        public virtual Vector2D Offset
        {
            get { return config.Offset; }
        }

        public virtual int AdditionalLines
        {
            // This gives 1 unless a subclass sets additionalLines.
            get { return additionalLines + 1; }
        }

        public virtual float FPS
        {
            get { return config.FPS; }
        }

        public virtual Func<float, float, float, float> GetStartEasing(int reelIndex)
        {
            return config.GetStartEasing(reelIndex);
        }

        public virtual Func<float, float, float, float> GetStopEasing(int reelIndex)
        {
            return config.GetStopEasing(reelIndex);
        }
    }
}
