/*
 * Moves a fixed-size slider along one axis so that its offset tracks scrolled content.
 * UpdateScrollBarParams derives a travel distance and a content-to-slider ratio from the track,
 * content and viewport sizes. UpdatePosition applies that ratio to a content position, counting
 * from the position captured at Initialize.
 */
using OpenTK;
using Evtero;
using Evtero.Graphics;

namespace Evtero.SceneV2.Widgets
{
    public class FixedScrollBar : AbstractScrollBar
    {
        private ISprite sprite;
        private float factor;
        private float distance;
        private float margin;
        private Vector2D startPos;

        public FixedScrollBar(Game game, ISprite sprite, Direction direction)
            :base(game, direction)
        {
            this.sprite = sprite;
        }

        public override void Initialize()
        {
            base.Initialize();

            // Captured once, after base initialization; every slider offset is counted from this
            // point and clamped to it.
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
                // UpdateScrollBarParams subtracts Margin from the travel distance.
                Update();
            }
        }

        protected override void UpdateScrollBarParams(Size scrollSliderSize, Size contentSize, Size viewPortSize)
        {            
            var isHorizontal = Direction == Direction.Horizontal;
            var barSize = isHorizontal ? scrollSliderSize.Width : scrollSliderSize.Height;
            var contantSize = isHorizontal ? contentSize.Width : contentSize.Height;
            var scrollSize = isHorizontal ? Model.size.Width : Model.size.Height;
            var viewSize = isHorizontal ? viewPortSize.Width : viewPortSize.Height;

            // Travel is the track length less the margin and the slider's own length, e.g. 200 -
            // 10 - 20 = 170. With content 500 and viewport 100, factor is 170 / 400 = 0.425.
            distance = barSize - Margin - scrollSize;
            // Maps content offset to slider offset. If the content is no larger than the viewport,
            // the slider stays at its start.
            factor = contantSize > viewSize ? distance / (contantSize - viewSize) : 0;
        }

        public override void UpdatePosition(Vector2D contentPosition)
        {
            var isHorizontal = Direction == Direction.Horizontal;

            // Scrolled content has a negative offset, hence the negation: content X of -200 with
            // factor 0.425 puts the slider 85 past startPos.
            var x = isHorizontal ? -contentPosition.X * factor + startPos.X : Model.Position.X;
            var y = isHorizontal ? Model.Position.Y : -contentPosition.Y * factor + startPos.Y;

            if (isHorizontal)
            {
                // The upper bound is startPos plus the travel distance.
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
