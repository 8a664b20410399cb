using System;
using System.IO;
using System.Linq;
using System.Text;
using Evtero;
using Evtero.Actions;
using Evtero.Input;
using Evtero.Scene;
using Evtero.SceneV2.Widgets;
using Evtero.States;
using MinigameEngine.Core;
using MinigameEngine.Core.Configuration;
using MinigameEngine.Core.Messaging;
using MinigameEngine.Infrastructure.Messaging;
using Xunit;

namespace BrivaRix.Tests.MinigameEngine
{
    public class MiniGameEngineTests
    {
        // A pick on a chest goes to the server; its win opens the chest (the round's parameter
        // overriding the template's) and counts the win up on the label. The server then sends
        // the player on to the cards round.
        const string Config = @"
<MiniGame name='Chests'>
  <Templates>
    <Parameters><Parameter name='OpenState' value='shut'/></Parameters>
  </Templates>
  <Rounds>
    <Round name='Chests' type='Scene' scene='chests' sceneAlign='Both'>
      <Components>
        <Component type='ButtonSet' sendValue='Index'><Template value='chest{0}' count='3'/></Component>
      </Components>
      <Parameters><Parameter name='OpenState' value='open'/></Parameters>
      <Execute>
        <linkedState Name='InitRound'>
          <paralleldata>
            <action type='ComponentAction' elementId='win'><properties><property name='Text' value='0'/></properties></action>
          </paralleldata>
        </linkedState>
        <linkedState Name='Win'>
          <paralleldata><action type='ComponentAction' elementId='{currentSelectedId}' eventId='{OpenState}'/></paralleldata>
          <paralleldata><action type='IncrementAction' elementId='win' endValue='{TotalWin}' duration='200'/></paralleldata>
        </linkedState>
      </Execute>
    </Round>
    <Round name='Cards' type='Scene' scene='cards'>
      <Components>
        <Component type='ButtonSet' sendValue='FinishGame'><Template value='card{0}' count='2'/></Component>
      </Components>
    </Round>
  </Rounds>
</MiniGame>";

        // Two rounds on one scene, as a machine's picks often are: the first ends by setting two
        // labels together, which the second round then shows.
        const string SharedSceneConfig = @"
<MiniGame name='Chests'>
  <Rounds>
    <Round name='FirstPick' type='Scene' scene='chests'>
      <Components>
        <Component type='ButtonSet' sendValue='Index'><Template value='chest{0}' count='3'/></Component>
      </Components>
      <Execute>
        <linkedState Name='FinishAnimation'>
          <paralleldata>
            <action type='ComponentAction' elementId='win'><properties><property name='Text' value='1'/></properties></action>
            <action type='ComponentAction' elementId='round'><properties><property name='Text' value='2'/></properties></action>
          </paralleldata>
        </linkedState>
      </Execute>
    </Round>
    <Round name='SecondPick' type='Scene' scene='chests'>
      <Components>
        <Component type='ButtonSet' sendValue='Index'><Template value='chest{0}' count='3'/></Component>
      </Components>
    </Round>
  </Rounds>
</MiniGame>";

        readonly GameThread thread = new GameThread();
        readonly Game game;
        readonly SceneObject root;
        readonly TestResources resources = new TestResources();
        SceneObject chests, cards;
        TimeSpan total;

        public MiniGameEngineTests()
        {
            game = new Game(thread.Platform);
            root = new SceneObject(game, null) { Id = "root" };
            game.ComponentManager.Add(root);
            resources.Scenes["chests"] = () => chests = Scene("chests", 3, "chest", new TextSceneObject(game, null) { Id = "win" });
            resources.Scenes["cards"] = () => cards = Scene("cards", 2, "card");
        }

        /// <summary>Buttons 50 wide in a row, each with a machine that can go from closed to open.</summary>
        SceneObject Scene(string id, int count, string prefix, params SceneObject[] others)
        {
            var scene = new SceneObject(game, null) { Id = id };
            for (int i = 0; i < count; i++)
            {
                var button = new Button(game, null) { Id = prefix + i };
                button.Model.Position = new Vector2D(i * 50, 0);
                button.Model.Size = new Size(40, 40);
                var machine = new StateMachine(game);
                var closed = new State(machine) { Id = "closed" };
                var open = new State(machine) { Id = "open", EnterAction = new EmptyAction { Duration = 100 } };
                closed.AddTransition(new ParamEventTransition<FastString>("open", open));
                machine.InitialState = closed;
                button.StateMachine = machine;
                scene.AddChild(button);
            }
            foreach (var other in others)
                scene.AddChild(other);
            return scene;
        }

        void Frame()
        {
            thread.RunPending();
            total += TimeSpan.FromMilliseconds(16);
            game.Update(new GameTime(total, TimeSpan.FromMilliseconds(16)));
        }

        /// <summary>Runs frames in real time, as the game would, until the condition holds.</summary>
        void FramesUntil(Func<bool> condition)
        {
            var deadline = DateTime.UtcNow.AddSeconds(10);
            while (!condition())
            {
                Assert.True(DateTime.UtcNow < deadline, "the mini-game did not get there in time");
                Frame();
                System.Threading.Thread.Sleep(5);
            }
        }

        void Tap(SceneObject button)
        {
            var at = new Touch(new Point((int)button.Model.WorldPosition.X + 20, (int)button.Model.WorldPosition.Y + 20), total);
            var touches = (ITouchListener)game.ComponentManager;
            touches.Begin(at);
            touches.End(at, at);
        }

        MiniGameEngine Started(string config)
        {
            var configuration = new XmlMiniGameConfigurationReader(new MemoryStream(Encoding.UTF8.GetBytes(config))).Read();
            var engine = new MiniGameEngine(root, configuration, new TestFade(game), new TestCommonService(), resources);
            var init = new NextRoundMessage(0, new RoundMessage());
            engine.LoadRound(init);
            engine.Start(init);
            Frame();
            return engine;
        }

        static string StateOf(SceneObject button) => button.StateMachine.ActiveStates.Single().Id.String;

        [Fact]
        public void APickGoesToTheServerWhoseWinPlaysAndMovesToTheNextRound()
        {
            var engine = Started(Config);
            SelectionEventArgs picked = null;
            bool loaded = false;
            engine.OnUserSelection += (s, e) => picked = e;
            engine.OnRoundLoaded += (s, e) => loaded = true;
            Assert.Equal(0, engine.CurrentRoundIndex);
            var win = chests.FindById<TextSceneObject>("win");
            Assert.Equal("0", win.Text);

            var chest1 = chests.FindById<Button>("chest1");
            Tap(chest1);
            Assert.Equal(1, picked.Index);
            Assert.Equal(1, picked.ValueToServer);
            // One pick allowed: the chests take no more touches.
            Assert.False(chests.FindById<Button>("chest0").IsTouchable);

            // The server's answer: the pick won 1500, then the next round.
            engine.ProceedMessage(new RoundMessage(MessageResult.Win) { TotalWin = 1500, SelectionArgs = picked });
            engine.ProceedMessage(new NextRoundMessage(1, new RoundMessage()));
            var info = engine.GetSelectionInfo(0);
            Assert.Equal(new[] { 1 }, info.AllSelectedIndex);
            Assert.Equal(new[] { "chest0", "chest2" }, info.NotSelectedId);

            FramesUntil(() => StateOf(chest1) == "open");
            Assert.Equal("closed", StateOf(chests.FindById<Button>("chest0")));
            FramesUntil(() => loaded);
            Assert.Equal("1,500", win.Text);
            Assert.Equal(1, engine.CurrentRoundIndex);
            FramesUntil(() => root.Components.All.Contains(cards) && !root.Components.All.Contains(chests));
            Assert.Contains("chests", resources.Cleared);
            FramesUntil(() => cards.FindById<Button>("card0").IsTouchable);
        }

        [Fact]
        public void APickOnASetThatGoesToTheNextRoundGoesThereWithoutTheServerAndTheLastRoundsPickEndsTheGame()
        {
            var engine = Started(Config.Replace("sendValue='Index'", "sendValue='GoToNextRound'"));
            bool asked = false, loaded = false, ended = false;
            engine.OnUserSelection += (s, e) => asked = true;
            engine.OnRoundLoaded += (s, e) => loaded = true;
            engine.OnGameEnded += (s, e) => ended = true;

            Tap(chests.FindById<Button>("chest2"));
            FramesUntil(() => loaded);
            Assert.Equal(1, engine.CurrentRoundIndex);
            FramesUntil(() => cards.FindById<Button>("card0").IsTouchable);
            Frame();

            Tap(cards.FindById<Button>("card1"));
            Assert.True(ended);
            Assert.False(asked);
        }

        /// <summary>
        /// The server sends the player on to the next round on the same scene: the first round's
        /// finish sets both its labels, and the next round shows them.
        /// </summary>
        [Fact]
        public void ARoundsFinishSetsEveryLabelOfItsGroupOnTheSceneTheNextRoundShares()
        {
            resources.Scenes["chests"] = () => chests = Scene("chests", 3, "chest",
                new TextSceneObject(game, null) { Id = "win" }, new TextSceneObject(game, null) { Id = "round" });
            var engine = Started(SharedSceneConfig);
            bool loaded = false;
            engine.OnRoundLoaded += (s, e) => loaded = true;

            engine.ProceedMessage(new NextRoundMessage(1, new RoundMessage()));
            FramesUntil(() => loaded);
            Assert.Equal(1, engine.CurrentRoundIndex);
            Assert.Contains(chests, root.Components.All);
            Assert.Equal("1", chests.FindById<TextSceneObject>("win").Text);
            Assert.Equal("2", chests.FindById<TextSceneObject>("round").Text);
        }
    }
}
