/*
 * Helpers for building scrollable table lists and for driving scene objects' state machines.
 * CreateList sets up a TableView with bounce scrolling and default cell sizes. CreateScrollBar can
 * then attach a vertical scroll bar sized from a sprite frame. The remaining helpers post
 * state-machine events, either from an enum or from a count bucket for notification tips.
 */
using System;
using System.Linq;
using Evtero;
using Evtero.MVC;
using Evtero.SceneV2.Widgets;
using Evtero.Scene;
using Evtero.Graphics;
using Slots.Common.Helpers;

namespace BrivaRix.Common.Utils
{
    public static class UIUtils
    {
        /// <summary>
        /// Mutable global default: a change affects only tables that CreateList builds afterwards.
        /// </summary>
        public static int DefaultRowHeight = 40;

        public static TableView CreateList(DataViewBinding binding, Size size, int columns = 1)
        {
            var table = new TableView(Static.Game, binding);
            var scrollBehavior = new BounceableScrollBehavior(table.FramePulse);
            table.Model.Size = size;
            table.ScrollBehaviour = scrollBehavior;
            // Integer column width: a width of 300 with 7 columns gives 42 per column, leaving 6
            // units unused.
            table.DefaultColumnWidth = size.Width / columns;
            table.DefaultRowHeight = DefaultRowHeight;
            table.DefaultRowResizeMode = ResizeMode.FlexHeight;
            return table;
        }
        
        public static void CreateScrollBar(this TableView table, ISprite sprite)
        {
            // A null sprite returns without a bar, and any exception inside is swallowed, so the
            // caller never learns whether the bar was attached.
            try
            {
                if (sprite == null)
                {
                    return;
                }

                var scrollBar = new FixedScrollBar(Static.Game, sprite, Evtero.SceneV2.Widgets.Direction.Vertical);
                scrollBar.Effect = new ColorModulation(((Evtero.DrawableGameComponent)table).RenderSupport);
                // The bar takes the size of the sprite's current frame.
                var frame = sprite.SpriteFrameSheet.GetFrames()[sprite.Frame];
                scrollBar.Model.Size = new Size(frame.width, frame.height);
                // X is the table width minus half the bar width, so a 400-wide table with a
                // 20-wide bar gives 390.
                scrollBar.Model.Position = new Vector2D(table.Model.Size.Width - scrollBar.Model.Size.Width / 2, 0);

                table.AddChild(scrollBar);
                table.VerticalBar = scrollBar;
            }
            catch (System.Exception) { /* UI optimization, ignore this exception */ }
        }

        /// <summary>
        /// Posts a state named by an enum member to the object's state machine: the text of its
        /// [Value], or its name.
        /// </summary>
        public static void PostStateMachineEvent(this SceneObject sceneObject, Enum state)
        {
            sceneObject.PostStateMachineEvent(state.ToFastString());
        }

        public static void SetTipCount(SceneObject[] tip, TextSceneObject[] numberTextbox, int count)
        {
            // Zip pairs items by position and stops at the shorter array, so extra tips or text
            // boxes are left untouched.
            foreach (var item in tip.Zip(numberTextbox, (a, b) => new {Tip = a, NumberText = b}))
            {
                SetTipCount(item.Tip, item.NumberText, count);
            }
        }

        public static void SetTipCount(this SceneObject tip, TextSceneObject numberTextbox, int count)
        {
            // Buckets by count: 0 hides the tip, 1 to 9 is little, 10 to 99 is medium, and 100 and
            // up is long. A negative count falls into little, and the number is written in every
            // case, including 0.
            if (count == 0)
            {
                tip.PostStateMachineEvent("hide");
            }
            else if (count < 10)
            {
                tip.PostStateMachineEvent("little");
            }
            else if (count < 100)
            {
                tip.PostStateMachineEvent("medium");
            }
            else
            {
                tip.PostStateMachineEvent("long");
            }

            numberTextbox.Num = count;
        }
    }
}
