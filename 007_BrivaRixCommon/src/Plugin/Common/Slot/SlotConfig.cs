using System.Linq;
using ReelsEngine.BaseGame.Config;

namespace Plugin.Common.Slot
{
    /// <summary>
    /// A machine's slot/config.json as the reels engine reads it: the reels and rows, the symbols'
    /// size, each reel's strip ([reel][position]) and how the reels spin, the same for every kind of
    /// spin; nothing is anticipated; "plugin" when the machine is played as a plugin; its re-spins;
    /// "customWin", the scene of its own where it shows its big and mega wins, when it has one.
    /// (The server reads its lines, paytable, bets and what its symbols win.)
    /// </summary>
    public class SlotConfig : IGameConfig, IStaticConfig
    {
        private static readonly SlotAnticipationConfig NoAnticipation = new SlotAnticipationConfig();

        public string name { get; set; }
        public bool plugin { get; set; }
        public int reels { get; set; }
        public int rows { get; set; }
        public int symbolWidth { get; set; }
        public int symbolHeight { get; set; }
        public int[][] strips { get; set; }
        public SlotSpinConfig spin { get; set; }
        public SlotReSpinsConfig reSpins { get; set; }
        public string customWin { get; set; }

        IStaticConfig IGameConfig.StaticConfig
        {
            get { return this; }
        }

        IAnticipationConfig IGameConfig.AnticipationConfig
        {
            get { return NoAnticipation; }
        }

        ISpinConfig IGameConfig.RegularSpinConfig
        {
            get { return spin; }
        }

        ISpinConfig IGameConfig.FreeSpinConfig
        {
            get { return spin; }
        }

        ISpinConfig IGameConfig.GiftSpinConfig
        {
            get { return spin; }
        }

        int[][] IStaticConfig.SpinedReels
        {
            get { return strips; }
        }

        int[] IStaticConfig.ReelsHeight
        {
            get { return Enumerable.Repeat(rows, reels).ToArray(); }
        }
    }
}
