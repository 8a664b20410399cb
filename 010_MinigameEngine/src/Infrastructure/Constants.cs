/*
 * Shared string keys: names for selection info and the round start and finish animations, then
 * keys for id and index collections covering all, current, selected and not-selected entries.
 */
namespace MinigameEngine.Infrastructure
{
    public static class Constants
    {
        public const string SelectionInfo = "SelectionInfo";
        /// <summary>
        /// The two animation values equal the MessageResult member names StartAnimation and
        /// FinishAnimation, not the constant names.
        /// </summary>
        public const string StartRoundAnimation = "StartAnimation";
        public const string FinishRoundAnimation = "FinishAnimation";

        public const string AllIndexKey = "allIndex";
        public const string AllIdKey = "allId";
        public const string CurrentSelectedIdKey = "currentSelectedId";
        public const string AllSelectedIdKey = "allSelectedId";
        public const string NotSelectedIdKey = "notSelectedId";

        public const string CurrentSelectedIndexKey = "currentSelectedIndex";
        public const string AllSelectedIndexKey = "allSelectedIndex";
        public const string NotSelectedIndexKey = "notSelectedIndex";
    }
}
