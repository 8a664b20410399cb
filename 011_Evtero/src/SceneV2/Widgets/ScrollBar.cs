/*
 * Sizes a slider in proportion to the visible share of the content, never shorter than
 * MinimalBarSize, and moves it so that its offset tracks the scrolled content.
 * UpdateScrollBarParams resizes the slider and derives a travel distance and a content-to-slider
 * ratio. UpdatePosition applies that ratio, counting from the position captured at Initialize.
 */
using System;
using OpenTK;
using Evtero;
using Evtero.Graphics;

namespace Evtero.SceneV2.Widgets
{
    public class ScrollBar : AbstractScrollBar
    {
        /// <summary>
        /// Shared by every ScrollBar; it is both the lower bound on slider length and the starting
        /// square size.
        /// </summary>
        public static int MinimalBarSize = 10;

        private ISprite sprite;
        private Size size;
        private float factor;
        private float distance;
        private float margin;

        private Vector2D startPos;

        public ScrollBar(Game game, ISprite sprite, Direction direction)
            :base(game, direction)
        {
            this.sprite = sprite;
            // This is the starting square. UpdateScrollBarParams later replaces only the length
            // along the scroll axis.
            Model.Size = new Size(MinimalBarSize, MinimalBarSize);
        }

        public override void Initialize()
        {
            base.Initialize();

            startPos = Model.Position;
        }

        public float Margin
        {
            get
            {
                return margin;
            }
            set
            {
                margin = value;
                Update();
            }
        }

        protected override void UpdateScrollBarParams(Size scrollSliderSize, Size contentSize, Size viewPortSize)
        {            
            var isHorizontal = Direction == Direction.Horizontal;
            var barSize = isHorizontal ? scrollSliderSize.Width : scrollSliderSize.Height;
            var contantSize = isHorizontal ? contentSize.Width : contentSize.Height;
            var viewSize = isHorizontal ? viewPortSize.Width : viewPortSize.Height;

            // Slider length is the viewport's share of the track: viewport 100, content 400 and
            // track 200 give 50. A margin of 10 then leaves distance 140 and factor 140 / 300 ≈
            // 0.47.
            var tmp = Math.Max((float)MinimalBarSize, (float)viewSize / (float)contantSize * barSize);

            distance = barSize - Margin - tmp;
            factor = contantSize > viewSize ? distance / (contantSize - viewSize) : 0;

            Model.size = isHorizontal ? new Size((int)tmp, Model.size.Height) : new Size(Model.size.Width, (int)tmp);
        }

        public override void UpdatePosition(Vector2D contentPosition)
        {
            var isHorizontal = Direction == Direction.Horizontal;

            // Scrolled content has a negative offset. Content X of -150 with factor 0.47 puts the
            // slider about 70 past startPos.
            var x = isHorizontal ? -contentPosition.X * factor + startPos.X : Model.Position.X;
            var y = isHorizontal ? Model.Position.Y : -contentPosition.Y * factor + startPos.Y;
            if (isHorizontal)
            {
                // The upper bound is startPos plus the travel distance, as in FixedScrollBar.
                x = MathHelper.Clamp(x, startPos.X , startPos.X + distance);
            } 
            else 
            {
                y = MathHelper.Clamp(y, startPos.Y, startPos.Y + distance);
            }
            Model.Position = new Vector2D(x, y);
        }

        protected override bool DrawSelf(GameTime time, SpriteBatchManager manager)
        {
            return sprite.Draw(Model.worldPosition, Model.origin, Model.worldTransform, Model.worldColor, Model.size, manager);
        }
    }
}
