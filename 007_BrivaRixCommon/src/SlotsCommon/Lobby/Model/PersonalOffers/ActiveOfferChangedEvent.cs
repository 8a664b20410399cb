namespace Slots.Common.Lobby.Model.PersonalOffers
{
    /// <summary>
    /// The running personal offer changed: the new one (null when none runs), and whether it is
    /// to be shown now.
    /// </summary>
    public class ActiveOfferChangedEvent
    {
        public ActiveOfferChangedEvent(GameOffer gameOffer, bool showPopup)
        {
            GameOffer = gameOffer;
            ShowPopup = showPopup;
        }

        public GameOffer GameOffer { get; private set; }
        public bool ShowPopup { get; private set; }
    }
}
