/*
 * A scroll-list row that shows a contest place and its prize, with a coin icon kept just left of
 * the prize text. OnInitialized finds the two texts and records where the coin was placed in the
 * scene. SetData, which needs OnInitialized to have run first, fills both texts and moves the coin
 * according to the rendered width of the prize text.
 */
using System.Collections.Generic;
using Evtero;
using Evtero.Content;
using Evtero.SceneV2.Scroll;
using Evtero.Scene;
using Slots.Common.Utils;

namespace BrivaRix.Common.Screens.Contests.Prizes
{
    internal class ContestPrizeItem : ScrollSceneItem
    {
        private List<TextSceneObject> _texts;
        private SceneObject _coin;
        private Vector2D _coinPosition;

        public ContestPrizeItem(IContentManager contentManager) : base(contentManager, "scenePrizes.object")
        {
        }

        protected override void OnInitialized()
        {
            base.OnInitialized();
            _texts = new List<TextSceneObject>(2);
            // FindByType fills the list from the scene, and the code then uses entry 0 as the
            // place text and entry 1 as the prize text.
            _sceneObject.FindByType(_texts);
            _texts[1].TextLineRenderer.Clip = false;
            _coin = _sceneObject.FindById<SceneObject>("Coin");
            // Keeping the original position lets each SetData offset from the designed spot
            // instead of adding to the previous shift.
            _coinPosition = _coin.Model.Position;
        }

        public void SetData(int place, double prize)
        {
            _texts[0].Text = place.ToString(System.Globalization.CultureInfo.InvariantCulture);
            var prizeText = _texts[1];
            prizeText.Text = prize.ToShortenedString(precisionCount: 4, mantissaPrecision: 1, digitsPrecision: "#,0");
            var textSize = prizeText.TextLineRenderer.TextSize;
            // With a prize text 60 wide and a coin 20 wide, the coin moves 60 + 10 = 70 left of
            // its stored position.
            _coin.Model.Position = _coinPosition - new Vector2D(textSize.Width + _coin.Model.Size.Width / 2, 0);
        }
    }
}
