namespace Slots.Common.Plugin.Model
{
    /// <summary>
    /// What reaching a new level gave, as the spin response carries it.
    /// </summary>
    public class LevelRewards
    {
        public long rewardCointAmount { get; set; }
    }
}
