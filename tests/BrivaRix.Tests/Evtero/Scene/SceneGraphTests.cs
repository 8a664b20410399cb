using System;
using Evtero;
using Evtero.Input;
using Evtero.Scene;
using Evtero.SceneV2.Widgets;
using Xunit;

namespace BrivaRix.Tests.Evtero.Scene
{
    public class SceneGraphTests
    {
        readonly Game game = new Game(new TestPlatform());
        readonly SheetContent content = new SheetContent();
        TimeSpan total;

        void Frame()
        {
            total += TimeSpan.FromMilliseconds(16);
            game.Update(new GameTime(total, TimeSpan.FromMilliseconds(16)));
        }

        SceneObject Node(string id, float x = 0, float y = 0)
        {
            var so = new SceneObject(game, content) { Id = id };
            so.Model.Position = new Vector2D(x, y);
            return so;
        }

        [Fact]
        public void WorldTransformFollowsTheParentAndMapsBack()
        {
            var root = Node("root", 100, 50);
            root.Model.Scale = new Vector2D(2, 2);
            root.Model.Origin = new Vector2D(10, 0);
            var child = Node("child", 20, 5);
            root.AddChild(child);
            var grandchild = Node("grandchild");
            child.AddChild(grandchild);
            game.ComponentManager.Add(root);
            Frame();

            // The child's point sits at the parent's (20, 5), 10 right of the parent's origin, scaled twice.
            Assert.Equal(new Vector2D(120, 60), child.Model.WorldPosition);

            // A parent moved after its children were placed carries them along at the next update.
            root.Model.Position = new Vector2D(0, 0);
            root.Model.Angle = 90;
            Frame();
            // Turned a quarter clockwise on the screen, whose y points down: (20, 10) goes to (-10, 20).
            Assert.Equal(-10f, child.Model.WorldPosition.X, 3);
            Assert.Equal(20f, child.Model.WorldPosition.Y, 3);
            // ... and the children's children with them.
            Assert.Equal(child.Model.WorldPosition, grandchild.Model.WorldPosition);
            var back = root.TransformWorldToLocal(child.Model.WorldPosition);
            Assert.Equal(20f, back.X, 3);
            Assert.Equal(5f, back.Y, 3);
        }

        [Fact]
        public void ColourAndAlphaMultiplyDownTheTree()
        {
            var root = Node("root");
            root.Model.Color = new Color(255, 255, 255, 128);
            var child = Node("child");
            child.Model.Color = new Color(255, 0, 0, 128);
            root.AddChild(child);
            game.ComponentManager.Add(root);
            Frame();

            Assert.Equal(new Color(255, 0, 0, 64), child.Model.worldColor);
        }

        [Fact]
        public void FindByIdSearchesTheWholeSubtreeByIdAndType()
        {
            var root = Node("root");
            var panel = Node("panel");
            var button = new Button(game, content) { Id = "ok" };
            var deepText = new TextSceneObject(game, content) { Id = "label" };
            var nearText = new TextSceneObject(game, content) { Id = "label" };
            root.AddChild(panel);
            panel.AddChild(Node("ok"));
            panel.AddChild(button);
            panel.AddChild(deepText);
            root.AddChild(nearText);

            Assert.Same(button, root.FindById<Button>("ok"));
            Assert.Same(panel.Components.All[0], root.FindById("ok"));
            Assert.Null(root.FindById<Button>("label"));
            Assert.Equal(new[] { deepText, nearText }, root.FindAllById<TextSceneObject>("label"));
            Assert.Same(nearText, root.BFSearch<TextSceneObject>("label"));
            Assert.Same(deepText, root.FindById<TextSceneObject>("label"));
        }

        [Fact]
        public void RemoveChildDoesWhatTheModeSays()
        {
            var root = Node("root");
            game.ComponentManager.Add(root);
            SceneObject Added()
            {
                var so = Node("child");
                so.AddChild(Node("grandchild"));
                root.AddChild(so);
                Assert.True(so.IsInitialized && so.Components.All[0].IsInitialized);
                return so;
            }

            var detached = Added();
            Assert.True(root.RemoveChild(detached, ComponentRemoveMode.Detach));
            Assert.True(detached.IsInitialized);
            Assert.Null(detached.Parent);
            Assert.False(root.RemoveChild(detached));

            var deinitialized = Added();
            root.RemoveChild(deinitialized);
            Assert.False(deinitialized.IsInitialized || deinitialized.Components.All[0].IsInitialized);
            Assert.False(deinitialized.IsDisposed);

            var inactive = Added();
            root.RemoveChild(inactive, ComponentRemoveMode.LeaveWithInactiveStatus);
            Assert.False(inactive.Active);
            Assert.True(inactive.IsInitialized);

            var disposed = Added();
            var grandchild = disposed.Components.All[0];
            root.RemoveChild(disposed, ComponentRemoveMode.Dispose);
            Assert.True(disposed.IsDisposed && grandchild.IsDisposed);

            // A released object that no one else holds dies.
            var released = Added();
            root.RemoveChild(released, ComponentRemoveMode.Release);
            Assert.True(released.IsDisposed);

            Assert.Empty(root.Components.All);
        }

        [Fact]
        public void AButtonIsClickedByATouchThatBeginsAndEndsOnIt()
        {
            var scene = Node("scene");
            var below = new Button(game, content);
            below.Model.Size = new Size(100, 100);
            var button = new Button(game, content);
            button.Model.Position = new Vector2D(10, 10);
            button.Model.Size = new Size(20, 10);
            scene.AddChild(below);
            scene.AddChild(button);
            game.ComponentManager.Add(scene);
            Frame();

            int clicks = 0, clicksBelow = 0;
            button.Clicked += () => clicks++;
            below.Clicked += () => clicksBelow++;
            var touches = (ITouchListener)game.ComponentManager;
            Touch At(int x, int y) => new Touch(new Point(x, y), total);

            touches.Begin(At(15, 15));
            Assert.True(button.Pressed);
            touches.End(At(15, 15), At(29, 19));
            Assert.Equal(1, clicks);
            // The button took the touch: the one below it saw none.
            Assert.Equal(0, clicksBelow);

            // Let go outside: no click.
            touches.Begin(At(15, 15));
            touches.Move(At(15, 15), At(40, 15));
            touches.End(At(15, 15), At(40, 15));
            Assert.Equal(1, clicks);

            // Outside the button the touch goes to the one below.
            touches.Begin(At(50, 50));
            touches.End(At(50, 50), At(50, 50));
            Assert.Equal(1, clicks);
            Assert.Equal(1, clicksBelow);

            button.IsTouchable = false;
            touches.Begin(At(15, 15));
            touches.End(At(15, 15), At(15, 15));
            Assert.Equal(1, clicks);
            Assert.Equal(2, clicksBelow);
        }

        /// <summary>
        /// A touch the system takes back (Android's ACTION_CANCEL, which the touch panel tells as
        /// Cancel) lets go of the button it pressed, with no click.
        /// </summary>
        [Fact]
        public void ACancelledTouchLetsGoOfItsButtonWithoutAClick()
        {
            var button = new Button(game, content);
            button.Model.Size = new Size(20, 10);
            game.ComponentManager.Add(button);
            Frame();
            int clicks = 0;
            button.Clicked += () => clicks++;
            var touches = (ITouchListener)game.ComponentManager;
            var touch = new Touch(new Point(5, 5), total);

            touches.Begin(touch);
            Assert.True(button.Pressed);
            touches.Cancel();

            Assert.False(button.Pressed);
            Assert.Equal(0, clicks);
        }

        [Fact]
        public void AModalSceneKeepsTouchesFromTheScenesBelow()
        {
            var lower = new Button(game, content);
            lower.Model.Size = new Size(50, 50);
            var popup = Node("popup");
            game.ComponentManager.Add(lower);
            game.ComponentManager.Add(popup, new ComponentOption { Mode = Mode.Modal });
            Frame();
            int clicks = 0;
            lower.Clicked += () => clicks++;
            var touches = (ITouchListener)game.ComponentManager;
            var touch = new Touch(new Point(5, 5), total);

            touches.Begin(touch);
            touches.End(touch, touch);
            Assert.Equal(0, clicks);

            game.ComponentManager.Remove(popup);
            touches.Begin(touch);
            touches.End(touch, touch);
            Assert.Equal(1, clicks);
        }
    }
}
