using System.Collections.Generic;

namespace Slots.Common.Plugin.Model
{
    /// <summary>
    /// A payline a spin won on: its number (from 1), the icons on it (row * reels + reel) and what
    /// it paid.
    /// </summary>
    public class WinLine
    {
        public int lineIndex { get; set; }
        public List<int> iconsIndexes { get; set; }
        public long winAmount { get; set; }
    }
}
