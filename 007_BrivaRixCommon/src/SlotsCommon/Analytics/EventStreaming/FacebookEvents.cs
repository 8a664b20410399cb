namespace Slots.Common.Analytics.EventStreaming
{
    public enum FacebookEvents
    {
        FriendsUpsell,
        FriendsUpsellShown,
        FriendsUpsellGranted,
        EmailVerified,
        UpsellShow,
        PickWindow,
        PickWindowUpsellGranted,
        FacebookInviteFriendsShown,
        FacebookInviteFriendsInvited
    }
}
