using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Android.Content;
using Android.Views;
using BrivaRix.Android;
using ScreenFactory = BrivaRix.Common.ScreenFactory;
using BrivaRix.Common.Screens;
using BrivaRix.Common.Screens.Popups;
using BrivaRix.Common.Screens.Popups.Friends;
using BrivaRix.Common.Stages.Lobby.Friends;
using BrivaRix.Common.Stages.Lobby.Gift;
using BrivaRix.Common.Stages;
using Evtero;
using Evtero.Scene;
using Launcher;
using Slots.Common;
using Slots.Common.Authentication.SocialNetwork;
using Slots.Common.Lobby.Model.Gifts;
using Xunit;
using Static = BrivaRix.Common.Static;

namespace BrivaRix.Tests.BrivaRix.Common
{
    /// <summary>
    /// Popups of the game started as the launcher starts it (its scenes from the package 006's
    /// build makes), got from the program's ScreenFactory and shown over the screen on top, as the
    /// stages show theirs.
    /// </summary>
    [Collection("Whole game")]
    public class PopupTests
    {
        static readonly TimeSpan Timeout = TimeSpan.FromSeconds(60);

        /// <summary>The game an earlier start left in Static (nothing takes it out when it ends).</summary>
        static Game _ended;

        /// <summary>
        /// The logout popup opens from its scene and a touch on a button closes it with that
        /// button's result; the factory hands back the same (cached) popup the second time, and it
        /// opens again.
        /// </summary>
        [Fact]
        public void APopupClosesWithItsButtonsResultAndTheFactoryHandsBackItsCachedPopup()
        {
            var activity = Start();
            try
            {
                Wait("the login", () => Shown(FastString.Make("GuestBtn")));
                var factory = OnGameThread(() => Static.Get<ScreenFactory>());

                var popup = Wait("the logout popup", OnGameThread(() => factory.LogoutPopup()));
                var first = ShowAndTap(activity, popup, "LogoutBtn");
                var again = Wait("the logout popup again", OnGameThread(() => factory.LogoutPopup()));
                var second = ShowAndTap(activity, again, "CancelBtn");

                Assert.Equal(LogoutPopupResult.Logout, first);
                Assert.Same(popup, again);
                Assert.Equal(LogoutPopupResult.Cancel, second);
            }
            finally
            {
                activity.PerformPause();
                activity.PerformStop();
                activity.PerformDestroy();
            }
        }

        /// <summary>
        /// Every popup and screen the factory makes with nothing to go on (and the simple popups
        /// the friends and daily bonus stages ask for, and the loading overlay) loads from its scene
        /// in the package: the objects its code finds are there, of their types, and its texts found
        /// their font, its texture made on the GL thread.
        /// </summary>
        [Fact]
        public void EveryPopupTheFactoryMakesLoadsFromItsScene()
        {
            var activity = Start();
            try
            {
                Wait("the login", () => Shown(FastString.Make("GuestBtn")));
                var factory = OnGameThread(() => Static.Get<ScreenFactory>());
                var simple = typeof(ScreenFactory).GetMethod("GetSimplePopup");
                var makers = typeof(ScreenFactory).GetMethods()
                    .Where(m => !m.IsGenericMethod && m.GetParameters().Length == 0 && m.ReturnType.IsGenericType
                        && m.ReturnType.GetGenericTypeDefinition() == typeof(Task<>)
                        && typeof(Screen).IsAssignableFrom(m.ReturnType.GetGenericArguments()[0]))
                    .Concat(new[] { simple.MakeGenericMethod(typeof(JoinYourFriendsPopup)), simple.MakeGenericMethod(typeof(GetMorePopup)) })
                    .ToList();
                Func<Screen, bool> textWithoutFont = screen => OnGameThread(() => screen.SceneObject
                    .FindByType<BaseTextLabel>().Any(t => !string.IsNullOrEmpty(t.FontName) && (t.TextLineRenderer.GlyphMap == null
                        || !OpenTK.Graphics.ES20.GL.IsTexture(t.TextLineRenderer.GlyphMap.Texture.Id))));
                var failed = makers.Where(maker =>
                {
                    var made = OnGameThread(() => (Task)maker.Invoke(factory, null));
                    try
                    {
                        return !made.Wait(Timeout) || textWithoutFont((Screen)made.GetType().GetProperty("Result").GetValue(made));
                    }
                    catch (AggregateException)
                    {
                        return true;
                    }
                }).Select(maker => maker.ReturnType.GetGenericArguments()[0].Name).ToList();

                var overlay = OnGameThread(() =>
                {
                    var overlays = new LoadingOverlayManager();
                    overlays.Initialize();
                    return overlays.CreateNew();
                });

                Assert.True(makers.Count > 80);
                Assert.Empty(failed);
                Assert.False(textWithoutFont(overlay));
            }
            finally
            {
                activity.PerformPause();
                activity.PerformStop();
                activity.PerformDestroy();
            }
        }

        /// <summary>
        /// The gift popup lists the gifts it is given, a row each, and a row's collect button
        /// reports that row's gift; the friends popup's list takes the waiting circle's place, and
        /// a row's coins button names that row's friend; the friends picker lists the friends set
        /// in two columns, and OK after a tick closes it with that friend.
        /// </summary>
        [Fact]
        public void TheGiftFriendsAndPickerListsShowTheirRowsAndARowsButtonNamesItsEntry()
        {
            var activity = Start();
            try
            {
                Wait("the login", () => Shown(FastString.Make("GuestBtn")));
                var factory = OnGameThread(() => Static.Get<ScreenFactory>());
                var session = OnGameThread(() => Static.Get<GameSession>());

                var gifts = Wait("the gift popup", OnGameThread(() => factory.GiftPopup()));
                GiftData collected = null;
                gifts.CollectClicked += (gift, state) => collected = gift;
                var received = Enumerable.Range(0, 8).Select(i => new GiftData(size => null, session)
                {
                    Name = "Sender " + i, SenderId = "s" + i, RawCoupon = new Coupon { couponId = i },
                    CouponType = CouponType.FreeSpins, State = GiftState.CanCollect
                }).ToList();
                var giftsClosed = OnGameThread(() => Static.Get<StageManager>().CurrentStage.Screen.ShowModal(gifts));
                var count = Wait("the gifts", OnGameThread(() => gifts.UpdateGifts(Task.FromResult(received))));
                Tap(activity, Row(gifts, "CollectOnlyBtn", 1));
                Wait("a gift collected", () => collected);
                Tap(activity, Wait("the gift popup's close", () => Shown(FastString.Make("CloseBtn"))));
                Wait("the gift popup closed", giftsClosed);

                var friends = Wait("the friends popup", OnGameThread(() => factory.FriendsPopup()));
                ScoreboardEntryData sentTo = null;
                friends.SendFreeCoins += entry => sentTo = entry;
                var entries = Enumerable.Range(0, 8).Select(i => new ScoreboardEntryData(size => null)
                {
                    Id = "f" + i, Name = "Friend " + i, Level = 20 - i, Place = i + 1
                }).ToArray();
                OnGameThread(() =>
                {
                    friends.SetWaitingCircle(true);
                    friends.FillFriendsAsync(entries);
                    return Static.Get<StageManager>().CurrentStage.Screen.ShowModal(friends);
                });
                Tap(activity, Row(friends, "FreeCoinsBtn", 2));
                Wait("coins sent", () => sentTo);

                var picker = Wait("the friends picker", OnGameThread(() => factory.FriendsPickerPopup()));
                var pickable = Enumerable.Range(0, 6).Select(i => new SocialNetworkFriend(size => null) { Id = "p" + i, Name = "Pick " + i }).ToArray();
                var picked = OnGameThread(() =>
                {
                    // Over the friends popup, as its invite button shows it.
                    picker.SetFriends(pickable, "Send", "SEND GIFTS TO FRIENDS");
                    return friends.ShowModal(picker);
                });
                Tap(activity, Row(picker, "ChooseFriend", 2));
                Tap(activity, Wait("the picker's OK", () => Shown(FastString.Make("OkBtn"))));
                var selected = Wait("the friends picked", picked);

                Assert.Equal(8, count);
                Assert.Same(received[1], collected);
                Assert.Same(entries[2], sentTo);
                Assert.Equal(FriendsPickerResult.Selected, selected.DialogResult);
                Assert.Equal(new[] { "p2" }, selected.SelectedFriends.Select(f => f.Id));
                OnGameThread(() => { gifts.Dispose(); friends.Dispose(); picker.Dispose(); return true; });
            }
            finally
            {
                activity.PerformPause();
                activity.PerformStop();
                activity.PerformDestroy();
            }
        }

        /// <summary>The object of that id in a list's cell, counted from the top left, once shown.</summary>
        static SceneObject Row(Popup popup, string id, int row)
        {
            return Wait("row " + row, () => OnGameThread(() => popup.SceneObject.FindAllById<SceneObject>(FastString.Make(id))
                .OrderBy(o => o.BoundingRectangle().Y).ThenBy(o => o.BoundingRectangle().X).Skip(row).FirstOrDefault()));
        }

        /// <summary>Touches the middle of the object once it and all above it are shown at full size.</summary>
        internal static void Tap(MainActivity activity, SceneObject button)
        {
            var shown = Wait("a shown " + button.Id, () => OnGameThread(() =>
            {
                for (var o = button; o != null; o = o.SceneParent)
                {
                    if (!o.Visible || o.Model.Scale != new Vector2D(1, 1))
                        return (object)null;
                }
                return button.BoundingRectangle();
            }));
            var area = (RectangleF)shown;
            float x = area.X + area.Width / 2, y = area.Y + area.Height / 2;
            activity.OnTouchEvent(MotionEvent.Obtain(0, 0, MotionEventActions.Down, x, y, MetaState.None));
            activity.OnTouchEvent(MotionEvent.Obtain(0, 50, MotionEventActions.Up, x, y, MetaState.None));
        }

        /// <summary>Shows the popup modal over the current stage's screen and touches its button.</summary>
        static T ShowAndTap<T>(MainActivity activity, Popup<T> popup, string button)
        {
            var closed = OnGameThread(() => Static.Get<StageManager>().CurrentStage.Screen.ShowModal(popup));
            Tap(activity, Wait(button, () => Shown(FastString.Make(button))));
            return Wait("the popup's result", closed);
        }

        /// <summary>The game started as the launcher starts it, on a new phone.</summary>
        internal static MainActivity Start()
        {
            _ended = Static.Game;
            return new Stages.Phone().Activity;
        }

        /// <summary>The object of that id in the scene on top, when it and all above it are visible.</summary>
        internal static SceneObject Shown(FastString id)
        {
            return OnGameThread(() =>
            {
                var top = Static.Game == null ? null : Static.Game.ComponentManager.Top();
                var found = top == null ? null : top.FindById<SceneObject>(id);
                for (var o = found; o != null; o = o.SceneParent)
                {
                    if (!o.Visible)
                        return null;
                }
                return found;
            });
        }

        internal static T OnGameThread<T>(Func<T> read)
        {
            if (!Static.IsInitialized || Static.Game == _ended)
                return default(T);
            T result = default(T);
            Static.Game.Platform.GameThreadEnvironment.SynchronizationContext.Send(_ => result = read(), null);
            return result;
        }

        static T Wait<T>(string what, Task<T> task)
        {
            if (!task.Wait(Timeout))
                throw new TimeoutException("the game did not give " + what + " in " + Timeout);
            return task.Result;
        }

        internal static T Wait<T>(string what, Func<T> condition) where T : class
        {
            var clock = Stopwatch.StartNew();
            T result;
            while ((result = condition()) == null)
            {
                if (clock.Elapsed > Timeout)
                    throw new TimeoutException("the game did not show " + what + " in " + Timeout);
                Thread.Sleep(50);
            }
            return result;
        }
    }
}
