namespace Slots.Common.Authentication.SocialNetwork
{
    /// <summary>
    /// What a wall post shares. The server makes the post's coupon for it, and its number goes
    /// into the post's link.
    /// </summary>
    public enum SharingEvent
    {
        DAILY_BONUS,
        BonusSuper,
        LEVEL_UP_REWARD,
        FIVE_IN_ROW_WIN,
        BONUS_GAME_SCATER_WIN,
        BONUS_GAME_WIN,
        CONTEST_WIN
    }
}
