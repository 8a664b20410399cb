using ReelsEngine.BaseGame.Config;

namespace Plugin.Common.Slot
{
    /// <summary>
    /// No reel waits for a symbol: a machine's config names none to anticipate.
    /// </summary>
    public class SlotAnticipationConfig : IAnticipationConfig
    {
        public int AnticipatedSpinSpeed
        {
            get { return 0; }
        }

        public int AcceleratedDuration
        {
            get { return 0; }
        }

        public int[][] AnticipationReels
        {
            get { return new int[0][]; }
        }

        public int[] AnticipationIcons
        {
            get { return new int[0]; }
        }

        public int MinIconsForWin
        {
            get { return 0; }
        }

        public int ContinueDurationAnticipating
        {
            get { return 0; }
        }

        public int ContinueDurationNotAnticipating
        {
            get { return 0; }
        }
    }
}
