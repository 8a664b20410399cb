using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using BrivaRix.Tests.Evtero.Content;
using BrivaRix.Tests.Evtero.Graphics;
using Evtero;
using Evtero.Graphics;
using Evtero.Scene;
using OpenTK.Graphics.ES20;
using ReelsEngine;
using ReelsEngine.BaseGame;
using ReelsEngine.BaseGame.Config;
using ReelsEngine.BaseGame.ReelNetAPI;
using ReelsEngine.BaseGame.SlotBehavior;
using ReelsEngine.Lines;
using ReelsEngine.ReelsSceneObjects;
using FreeSpins = ReelsEngine.EventArgs.FreeSpins;

namespace BrivaRix.Tests.ReelsEngine
{
    /// <summary>
    /// A slot of 3 reels by 3 rows of 20x20 symbols (0-3) and 3 paylines (the middle, top and
    /// bottom rows), assembled as the game's glue assembles one: scenes of blank placeholder
    /// icons and silent sounds, the models, the reel engine, the game logic, the action plan
    /// builder and a BaseReelsGame on them, started with the server's start response. It plays
    /// the host: its frames update the game, the logic and the reel engine, run the awaits'
    /// continuations on the game thread and draw into a render target; its listeners let every
    /// awaiter go at once. Runs on the GL thread.
    /// </summary>
    sealed class ReelsRig : IDisposable
    {
        public const int Reels = 3, Rows = 3, Symbol = 20, Side = 64;

        public readonly Game Game;
        public readonly BaseReelsGame Slot;
        public readonly GameEnvironment Environment;
        public readonly IconsSceneObject Icons, AnimIcons;
        public readonly LinesSceneObject Lines;
        public readonly DefaultLineModel LineModel;
        /// <summary>The ids of the states of the game logic, as they are entered.</summary>
        public readonly List<string> States = new List<string>();
        /// <summary>What the server answers, one response a spin; with none left it never answers.</summary>
        public readonly Queue<SpinResponse> Responses = new Queue<SpinResponse>();
        public int Requests;
        public FreeSpins.Start FreeSpinsStart;

        readonly GLTestView view;
        readonly FrameContext context = new FrameContext();
        readonly SynchronizationContext hostContext = SynchronizationContext.Current;
        readonly RenderTarget2D target;
        readonly Texture2D white;
        TimeSpan total;

        public unsafe ReelsRig(GLTestView view, IGameConfig config, StartGameResponse start, int maxReSpins = 0)
        {
            this.view = view;
            SynchronizationContext.SetSynchronizationContext(context);
            Game = new Game(ContentPlatform.Create(view.Device));
            target = view.Device.CreateRenderTarget<RenderTarget2D>(Side, Side, true);
            white = view.Device.CreateTexture<Texture2D>(SurfaceFormat.Rgba8888, 1, 1, false);
            uint texel = uint.MaxValue;
            white.SetData((IntPtr)(&texel));

            // The icons scene: a background, then "icon<n>" and "anim<n>" for symbol n - 1.
            var iconsScene = new SceneObject(Game, null) { Id = "icons" };
            iconsScene.AddChild(new SceneObject(Game, null) { Id = "background" });
            foreach (string pattern in new[] { "icon", "anim" })
                for (int n = 1; n <= 4; n++)
                    iconsScene.AddChild(new SceneObject(Game, null) { Id = pattern + n });
            var iconModel = new DefaultIconModel(iconsScene, new SceneObject(Game, null),
                new DefaultIconNameConvention("icon", "anim"), new List<IconDescr>(), "win");

            var reelsConfig = new DefaultReelsConfig(new Vector2D(Reels * Symbol, Rows * Symbol),
                new Vector2D(Symbol, Symbol), Reels, Rows);
            // The reels are made with the start's symbols on them.
            var enumerator = new DefaultIconEnumerator(Reels, new InternalReelsConfig(reelsConfig).LineCount);
            enumerator.SetInitialReels(start.InitialReels);
            enumerator.SetSpinedReels(start.SpinedReels);
            Icons = new IconsSceneObject(Game, null);
            AnimIcons = new IconsSceneObject(Game, null);
            Lines = new LinesSceneObject(Game, null, null);
            Lines.PolylineRenderer.Texture = white;
            foreach (SceneObject layer in new SceneObject[] { Icons, AnimIcons, Lines })
                Game.ComponentManager.Add(layer);

            LineModel = new DefaultLineModel(
                new PolylineSheet(new[] { Row(1, new Color(255, 0, 0, 255)), Row(0, Color.Yellow), Row(2, Color.Yellow) }),
                new PolylineSheet(Enumerable.Range(0, Reels * Rows).Select(i => Outline(i % Reels, i / Reels, 1)).ToArray()),
                new PolylineSheet(Enumerable.Range(0, Reels).Select(r => Outline(r, 0, Rows)).ToArray()), 4f);
            Func<string, BaseSoundSceneObject> sound = id =>
                new BaseSoundSceneObject(Game, null, null, ComponentLifeMode.Manual) { Id = id };
            var sounds = new DefaultReelSoundModel(sound("stop"), sound("spin"), sound("win"),
                new List<BaseSoundSceneObject>(), sound("speedUp"));

            var engine = new ReelEngine(Game, Icons, AnimIcons, iconModel, reelsConfig, enumerator);
            Environment = new GameEnvironment(Game, Game)
            {
                ReelEngine = engine,
                GameLogic = new BaseGameLogic(Game),
                IconEnumerator = enumerator,
                ReelConfig = reelsConfig,
                IconRenderObject = Icons,
                AnimIconRenderObject = AnimIcons,
                IconModel = iconModel,
                LineRenderObject = Lines,
                LineModel = LineModel,
                AnimationName = "win",
                AnticipatorActivator = new List<IReelAnimationActivator>(),
                RegularSpinSoundModel = sounds,
                FreeSpinSoundModel = sounds,
                BehaviorDescriptionProvider = new SlotBehaviorDescriptionProvider
                {
                    RegularSpinBehaviorDescription = SlotBehaviorDescription.RegularSpinExpandingWild,
                    FreeSpinBehaviorDescription = SlotBehaviorDescription.FreeSpinExpandingWild,
                    ReSpinBehaviorDescription = SlotBehaviorDescription.ReSpinExpandingWild,
                    AutoSpinBehaviorDescription = SlotBehaviorDescription.AutoSpinExpandingWild,
                    ScatterBehaviorDescription = SlotBehaviorDescription.Scatter,
                    BonusBehaviorDescription = SlotBehaviorDescription.Bonus
                }
            };
            Environment.AbstractActionPlanBuilder = new BaseActionPlanBuilder(engine, LineModel, Lines, "win",
                Environment.AnticipatorActivator, null, null, new List<IconDescr>(), new BaseWildEnumerator(Rows));
            foreach (var state in Environment.GameLogic.StateMachine.Children)
                state.Entered += () => States.Add(state.Id.ToString());

            Slot = new BaseReelsGame(config, maxReSpins);
            Slot.DoSpinRequestAsync = () =>
            {
                Requests++;
                return Responses.Count > 0
                    ? Task.FromResult(Responses.Dequeue())
                    : new TaskCompletionSource<SpinResponse>().Task;
            };
            Slot.EnterSlot += Let;
            Slot.EndSpin += Let;
            Slot.IsGiftFreeSpinsGained += e => Let(e.Awaiter);
            Slot.StartFreeSpins += e =>
            {
                FreeSpinsStart = e;
                e.Awaiter.Release();
            };
            Slot.StartGame(Environment, start);
        }

        /// <summary>A listener that needs no time: it takes the awaiter and lets it go.</summary>
        static void Let(Awaiter awaiter)
        {
            awaiter.AddRef();
            awaiter.Release();
        }

        /// <summary>A line through the middle of a row of symbols, from the first reel to the last.</summary>
        static PolylineData Row(int row, Color color)
        {
            var line = new PolylineData();
            line.Add(new PolylineDataItem(new Vector2D(0, row * Symbol + Symbol / 2), color));
            line.Add(new PolylineDataItem(new Vector2D(Reels * Symbol, row * Symbol + Symbol / 2), color));
            return line;
        }

        /// <summary>The outline of rows symbols of a reel, 2 inside their edges.</summary>
        static PolylineData Outline(int reel, int row, int rows)
        {
            var frame = new PolylineData();
            float left = reel * Symbol + 2, top = row * Symbol + 2, right = left + Symbol - 4, bottom = top + rows * Symbol - 4;
            foreach (var corner in new[] { new Vector2D(left, top), new Vector2D(right, top), new Vector2D(right, bottom), new Vector2D(left, bottom) })
                frame.Add(new PolylineDataItem(corner));
            return frame;
        }

        /// <summary>One frame of 1/60 s: updates, runs what the awaits left, draws.</summary>
        public void Frame()
        {
            var elapsed = TimeSpan.FromTicks(TimeSpan.TicksPerSecond / 60);
            total += elapsed;
            var time = new GameTime(total, elapsed);
            Game.Update(time);
            Environment.GameLogic.Update(time);
            Environment.ReelEngine.Update(time);
            context.Run();

            var device = view.Device;
            device.SetRenderTarget(target);
            device.ViewPort = new Rectangle(0, 0, Side, Side);
            device.CoordinateSystem = new Rectangle(0, Side, Side, -Side);
            Game.Draw(time);
            device.SetRenderTarget(null);
        }

        /// <summary>Frames until done holds (checked after each), each followed by the given step.</summary>
        public void RunUntil(Func<bool> done, Action eachFrame = null)
        {
            for (int frame = 0; frame < 600; frame++)
            {
                Frame();
                eachFrame?.Invoke();
                if (done())
                    return;
            }
            throw new TimeoutException("the game did not get there in 10 s; states entered: " + string.Join(", ", States));
        }

        /// <summary>The pixel last drawn at (x, y), red, green, blue and alpha.</summary>
        public unsafe byte[] Pixel(int x, int y)
        {
            var pixel = new byte[4];
            view.Device.SetRenderTarget(target);
            fixed (byte* result = pixel)
                GL.ReadPixels(x, y, 1, 1, All.Rgba, All.UnsignedByte, (IntPtr)result);
            view.Device.SetRenderTarget(null);
            return pixel;
        }

        /// <summary>The symbols drawn on the visible rows, [reel][row], -1 where none is.</summary>
        public int[][] DrawnView()
        {
            var view = Enumerable.Range(0, Reels).Select(_ => new[] { -1, -1, -1 }).ToArray();
            foreach (var icon in Icons.DrawableIcons.Concat(AnimIcons.DrawableIcons))
            {
                int reel = (int)icon.Position.X / Symbol, row = (int)icon.Position.Y / Symbol;
                if (icon.Position.Y >= 0 && row < Rows && icon.Position.X % Symbol == 0 && icon.Position.Y % Symbol == 0)
                    view[reel][row] = icon.Id;
            }
            return view;
        }

        public void Dispose()
        {
            Game.Dispose();
            target.Dispose();
            white.Dispose();
            SynchronizationContext.SetSynchronizationContext(hostContext);
        }

        /// <summary>The game thread's context: what an await posts runs in the next frame, as on the device.</summary>
        sealed class FrameContext : SynchronizationContext
        {
            readonly Queue<(SendOrPostCallback, object)> posted = new Queue<(SendOrPostCallback, object)>();

            public override void Post(SendOrPostCallback d, object state) => posted.Enqueue((d, state));

            public void Run()
            {
                while (posted.Count > 0)
                {
                    var (callback, state) = posted.Dequeue();
                    callback(state);
                }
            }
        }
    }
}
