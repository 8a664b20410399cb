namespace Slots.Common.Lobby.Model.PersonalOffers
{
    /// <summary>
    /// Moments that may trigger a personal offer.
    /// </summary>
    public enum TriggerType
    {
        Login,
        ReturnToLobby,
        AfterLevelUpPopup,
        ClosePaymentPage,
        RunOutOfMoney,
        BoughtSlotsWithoutMoney
    }
}
