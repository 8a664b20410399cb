using Android.Views;
using BrivaRix.Common.Stages;
using BrivaRix.Common.Stages.Lobby;
using BrivaRix.Common.Stages.PreLobby;
using BrivaRix.Common.Stages.Slot;
using Evtero;
using Evtero.Scene;
using Slots.Common;
using Slots.Common.Lobby;
using Slots.Common.Machines;
using Xunit;

namespace BrivaRix.Tests.BrivaRix.Common.Stages
{
    /// <summary>A machine from the lobby: downloaded, opened, played against the game server stand-in, and left.</summary>
    [Collection("Whole game")]
    public class SlotFromLobbyTests
    {
        const int Machine = 38;

        /// <summary>
        /// The player taps the lobby's first machine and agrees to its download; once it is on
        /// the phone, a tap opens it in the slot stage, a spin moves the balance by the win minus
        /// the bet as on the server, and the slot's back button returns to a new lobby.
        /// </summary>
        [Fact]
        public void AMachineTappedInTheLobbyDownloadsOpensSpinsAndGoesBack()
        {
            using (var phone = new Phone())
            {
                phone.WaitForStage<PreLobbyStage>();
                phone.Tap("GuestBtn");
                var lobby = phone.WaitForStage<LobbyStage>();
                // The welcome, the day's bonus wheel, the banner's message and the login offer.
                phone.Tap("CollectBtn");
                phone.Tap("SpinButton");
                phone.Tap("CollectCheckbox");
                phone.Tap("CloseBtn");
                phone.WaitUntil(() => phone.Resolve<PersonalOffersService>().ActiveGameOffer != null);
                phone.Tap("CloseBtn");
                var session = phone.Resolve<GameSession>();
                var player = GameServerStandIn.World.Users[session.SessionInfo.userDbId];
                var machines = phone.Resolve<IMachineManager>();

                Tap(phone, lobby, "Game" + Machine);
                phone.Tap("DownloadBtn");
                phone.Tap("OkBtn");
                phone.WaitUntil(() => machines.IsDownloaded(Machine));
                Tap(phone, lobby, "Game" + Machine);
                var slot = phone.WaitForStage<SlotStage>();
                var before = session.CurrentCoins;
                var onServer = player.Coins;
                var experience = player.Experience;

                Tap(phone, slot, "spin");
                phone.WaitUntil(() => player.Experience > experience && session.CurrentCoins == player.Coins);

                Assert.Equal(Machine, slot.CurrentGame.gameSubTypeId);
                Assert.Equal(50, player.Experience - experience);
                Assert.Equal(player.Coins - onServer, session.CurrentCoins - before);

                phone.Tap("LeftBtn");
                LobbyStage back = null;
                phone.WaitUntil(() => (back = phone.Stages.CurrentStage as LobbyStage) != null && back != lobby);
            }
        }

        /// <summary>
        /// Touches the middle of the stage's button of the id, once no popup stands over the
        /// stage and the button shows, stands still and can be touched; the touch goes down the
        /// screen's stack as the player's would.
        /// </summary>
        static void Tap(Phone phone, StageBase stage, string id)
        {
            Vector2D middle = new Vector2D(-1, -1);
            phone.WaitUntil(() =>
            {
                var button = stage.Screen.SceneObject.FindById<SceneObject>(id);
                if (global::Evtero.Static.Game.ComponentManager.Top() is FadeSceneObject || button == null
                    || !button.IsTouchable || button.Model.Size.Width <= 0)
                    return false;
                for (var shown = button; shown != null; shown = shown.SceneParent)
                    if (!shown.Visible)
                        return false;
                var model = button.Model;
                var at = model.WorldPosition + model.WorldTransform.Transform(new Vector2D(model.Size.Width / 2f, model.Size.Height / 2f) - model.Origin);
                var still = at == middle;
                middle = at;
                return still;
            });
            phone.Activity.OnTouchEvent(MotionEvent.Obtain(0, 0, MotionEventActions.Down, middle.X, middle.Y, MetaState.None));
            phone.Activity.OnTouchEvent(MotionEvent.Obtain(0, 10, MotionEventActions.Up, middle.X, middle.Y, MetaState.None));
        }
    }
}
