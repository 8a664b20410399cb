using ReelsEngine.BaseGame.Config;

namespace Plugin.Common.Slot
{
    /// <summary>
    /// How a machine's reels spin (its config's "spin"): speed in pixels a second, the times in
    /// milliseconds; the strips are the machine's own.
    /// </summary>
    public class SlotSpinConfig : ISpinConfig
    {
        public int speed { get; set; }
        public int acceleration { get; set; }
        public int startDelay { get; set; }
        public int stopDelay { get; set; }
        public int noWinDelay { get; set; }
        public float blinkDuration { get; set; }
        public int blinkIterations { get; set; }

        int[][] ISpinConfig.SpinedReels
        {
            get { return null; }
        }

        int ISpinConfig.SpinSpeed
        {
            get { return speed; }
        }

        bool ISpinConfig.UseAnticipation
        {
            get { return false; }
        }

        int[] ISpinConfig.Directions
        {
            get { return null; }
        }

        int ISpinConfig.AccelerationDuration
        {
            get { return acceleration; }
        }

        int ISpinConfig.SpinStartDelay
        {
            get { return startDelay; }
        }

        int ISpinConfig.SpinStopDelay
        {
            get { return stopDelay; }
        }

        int ISpinConfig.ContinueDuration
        {
            get { return 0; }
        }

        int ISpinConfig.NoWinDelay
        {
            get { return noWinDelay; }
        }

        float ISpinConfig.BlinkDuration
        {
            get { return blinkDuration; }
        }

        int ISpinConfig.BlinkIterations
        {
            get { return blinkIterations; }
        }

        int[] ISpinConfig.SymbolReels
        {
            get { return null; }
        }
    }
}
