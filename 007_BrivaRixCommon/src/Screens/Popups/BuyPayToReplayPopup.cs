/*
 * Offers the player a paid replay of a bonus game and closes with a PayToReplayPopupResult.
 * Initialize writes the price caption, total win and a multiplier formula into the widgets found
 * by InitializeComponents, and it checks the share checkbox. OnInitialized maps each of the three
 * buttons to a result. The back button's result depends on the checkbox state at the moment it is
 * clicked.
 */
namespace BrivaRix.Common.Screens.Popups
{
    using System;

    using global::Plugin.Common;

    using Evtero;
    using Evtero.Scene;
    using Evtero.Content;
    using Evtero.SceneV2.Widgets;

    using Slots.Common.Lobby.Model.Payments;

    /// <summary>
    /// BuyPayToReplayPopup.
    /// </summary>
    public class BuyPayToReplayPopup : Popup<PayToReplayPopupResult>
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="contentManager">Scene content manager</param>
        public BuyPayToReplayPopup(IContentManager contentManager)
            : base(contentManager, "scene.object")
        {
        }

        /// <summary>
        /// Intialize
        /// </summary>
        /// <param name="currencyInfo">Currency info</param>
        /// <param name="winAmount">Win amount</param>
        /// <param name="initialBet">Initia bet</param>
        public void Initialize(CurrencyInfoBase currencyInfo, double winAmount, double initialBet)
        {
            // F2 gives two decimals, so a cost of 1.5 reads "Pay  1.50$ for replay bonus".
            _txtCaptionBuy.Text = string.Format("Pay  {0:F2}$ for replay bonus", currencyInfo.cost);
            _txtTotalWin.Text = StringFormater.StringSeparatedByCommaFromNumber(winAmount);
            // The formula is written only for a nonzero bet, which keeps the division below from
            // using zero; with a zero bet the formula text stays as the scene holds it. Example: a
            // win of 5000 and a bet of 250 give a multiplier of 20, so the text reads multiplier x
            // bet = win.
            if (Math.Abs(initialBet) > 0d)
            {
                _txtFormula.Text = StringFormater.StringSeparatedByCommaFromNumber(winAmount / initialBet) + " x " + StringFormater.StringSeparatedByCommaFromNumber(initialBet) + " = " + StringFormater.StringSeparatedByCommaFromNumber(winAmount);
            }

            // The back button reads this flag, so while it stays checked, going back also picks
            // the replay.
            _checkBoxShareCoins.Down = true; //Checked by default
        }

        /// <summary>
        /// Method is calling when screen was initialized.
        /// </summary>
        protected override void OnInitialized()
        {
            base.OnInitialized();

            _btnBuyToReplay.Clicked +=
                () =>
                {
                    DoClose(PayToReplayPopupResult.BuyReplayBonusGame);
                };

            _btnClose.Clicked +=
                () =>
                {
                    DoClose(PayToReplayPopupResult.Close);
                };

            _btnBackToGame.Clicked +=
                () =>
                {
                    // A checked box makes back act like the buy button; an unchecked box makes it
                    // act like close.
                    DoClose(_checkBoxShareCoins.Down ? PayToReplayPopupResult.BuyReplayBonusGame : PayToReplayPopupResult.Close);
                };
        }

        #region Protected Methods

        /// <summary>
        /// Init SceneObjects.
        /// </summary>
        protected override void InitializeComponents()
        {
            // The scene-wide lookups run once; each id must exist in scene.object for Initialize
            // and the click handlers to work.
            _checkBoxShareCoins = _sceneObject.FindById<CheckBox>(FastString.Make("shareCheckbox"));
            _btnBuyToReplay = _sceneObject.FindById<Button>(FastString.Make("tryBtn"));
            _btnClose = _sceneObject.FindById<Button>(FastString.Make("closeBtn"));
            _btnBackToGame = _sceneObject.FindById<Button>(FastString.Make("backBtn"));
            _txtTotalWin = _sceneObject.FindById<TextSceneObject>(FastString.Make("TitleText0"));
            _txtFormula = _sceneObject.FindById<TextSceneObject>(FastString.Make("formula"));
            // The caption is searched inside the try button, so it is that button's own label.
            _txtCaptionBuy = _btnBuyToReplay.FindById<TextSceneObject>(FastString.Make("nameBtn"));
        }

        #endregion

        #region Private Fields

        private CheckBox _checkBoxShareCoins;
        private TextSceneObject _txtTotalWin;
        private TextSceneObject _txtFormula;
        private TextSceneObject _txtCaptionBuy;
        private Button _btnBuyToReplay;
        private Button _btnClose;
        private Button _btnBackToGame;

        #endregion
    }
}
