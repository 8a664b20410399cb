namespace Plugin.Common
{
    /// <summary>
    /// The server features a slot plugin shows or leaves out, as the host's feature checker has them.
    /// </summary>
    public class PluginFeatures
    {
        public bool IsAutoSpinEnabled { get; set; }

        public bool IsFiveOfKindEnabled { get; set; }

        public bool IsMegaWinEnabled { get; set; }

        public bool IsBigWinEnabled { get; set; }

        public bool IsPayToReplayBonusEnabled { get; set; }

        public bool IsNewRateUsTriggersEnabled { get; set; }
    }
}
