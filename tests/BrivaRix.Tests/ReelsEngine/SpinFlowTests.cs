using System.Collections.Generic;
using System.Linq;
using BrivaRix.Tests.Evtero.Graphics;
using ReelsEngine.BaseGame.Config;
using ReelsEngine.BaseGame.ReelNetAPI;
using Xunit;

namespace BrivaRix.Tests.ReelsEngine
{
    /// <summary>BaseReelsGame and its logic take the server's start and spin responses through a spin.</summary>
    [Collection("GL")]
    public class SpinFlowTests
    {
        readonly GLTestView view;

        public SpinFlowTests(GLTestView view)
        {
            this.view = view;
        }

        static List<List<int>> Lists(params int[][] lists) => lists.Select(l => l.ToList()).ToList();

        [Fact]
        public void SpinStopsOnTheResponsesViewShowsItsWinLineAndStartsTheFreeSpinsItTriggers()
        {
            // [reel][row]: a row more than the three that show, as the engine's extra line may stop there.
            int[][] spun = { new[] { 1, 0, 3, 2 }, new[] { 2, 0, 1, 1 }, new[] { 3, 0, 2, 1 } };
            var (drawn, linePixel, states, freeSpins) = view.Invoke(() =>
            {
                using (var rig = new ReelsRig(view, Config(), Start()))
                {
                    // The middle row wins on payline 1; two scatters (3) bring 10 free spins.
                    rig.Responses.Enqueue(new SpinResponse
                    {
                        ViewReels = Lists(spun),
                        WinLines = new List<Line>
                        {
                            new Line { LineIndex = 1, IconsIndexes = new List<int> { 3, 4, 5 }, WinAmount = 50 },
                            new Line { LineIndex = 0, IconsIndexes = new List<int> { 6, 2 } }
                        },
                        WinAmount = 50,
                        IsScatter = true,
                        ScatterType = "FREE_SPINS",
                        CurrentFreeSpins = 10,
                        TotalFreeSpins = 10
                    });
                    rig.Slot.DoSpin();

                    bool spinning = false;
                    rig.RunUntil(() => rig.States.Contains("OnSlotStop"),
                        () => spinning |= rig.DrawnView().Any(reel => reel.Contains(-1)));
                    int[][] stopped = rig.DrawnView();
                    var payline = rig.LineModel.GetLine(0);
                    byte[] pixel = null;
                    rig.RunUntil(() => rig.Requests == 2, () =>
                    {
                        if (pixel == null && rig.Lines.DrawableLines.Contains(payline))
                            pixel = rig.Pixel(10, 30);
                    });
                    return (spinning ? stopped : null, pixel, rig.States.ToArray(), rig.FreeSpinsStart);
                }
            });

            // The reels ran between the rows (null otherwise), then stopped on the view given.
            Assert.NotNull(drawn);
            for (int reel = 0; reel < ReelsRig.Reels; reel++)
                Assert.Equal(spun[reel].Take(ReelsRig.Rows), drawn[reel]);
            // Payline 1 (red, along the middle row) is drawn while the win is presented.
            Assert.NotNull(linePixel);
            Assert.True(linePixel[0] > 200 && linePixel[1] < 30 && linePixel[2] < 30, string.Join(",", linePixel));
            Assert.Equal(new[] { "Idle", "MakeRequest", "Stopping", "OnSlotStop", "StartFreeSpin", "FreeSpin", "MakeRequest" }, states);
            Assert.Equal(10, freeSpins.TotalFreeSpins);
        }

        /// <summary>
        /// A spin wins a series of three re-spins, which play one after another as the server counts
        /// them down (3, 2, 1, then 0 left); only the final one is told as the last, and only once.
        /// </summary>
        [Fact]
        public void OnlyTheFinalReSpinOfASeriesOfThreeIsToldAsTheLast()
        {
            var told = view.Invoke(() =>
            {
                using (var rig = new ReelsRig(view, Config(), Start(), maxReSpins: 3))
                {
                    foreach (var left in new[] { 3, 2, 1, 0 })
                        rig.Responses.Enqueue(new SpinResponse { ViewReels = Start().SpinResponse.ViewReels, WinLines = new List<Line>(), ReSpinCount = left });
                    var last = new List<int>();
                    rig.Slot.ReSpinStart += e => e.Awaiter.Release();
                    rig.Slot.LastReSpin += e =>
                    {
                        last.Add(e.ReSpinsAmount);
                        e.Awaiter.Release();
                    };
                    rig.Slot.DoSpin();
                    rig.RunUntil(() => rig.Requests == 4 && rig.States.Last() == "Idle");
                    return last;
                }
            });

            Assert.Equal(new[] { 1 }, told);
        }

        /// <summary>The start's symbols and the strips ([position][reel]) come from the server, the config having none.</summary>
        static StartGameResponse Start()
        {
            int[] strip = { 0, 1, 2, 3, 2, 1, 0, 1 };
            return new StartGameResponse
            {
                InitialReels = Lists(new[] { 2, 2, 2 }, new[] { 1, 1, 1 }, new[] { 0, 0, 0 }),
                SpinedReels = Lists(strip.Select(s => new[] { s, s, s }).ToArray()),
                SpinResponse = new SpinResponse
                {
                    ViewReels = Lists(new[] { 0, 1, 2, 0 }, new[] { 0, 1, 2, 0 }, new[] { 0, 1, 2, 0 }),
                    WinLines = new List<Line>()
                }
            };
        }

        static IGameConfig Config()
        {
            var spin = new SpinConfig
            {
                SpinSpeed = 600,
                AccelerationDuration = 100,
                SpinStartDelay = 50,
                SpinStopDelay = 50,
                NoWinDelay = 100,
                BlinkDuration = 300,
                BlinkIterations = 1
            };
            return new GameConfig
            {
                StaticConfig = new StaticConfig(),
                AnticipationConfig = new AnticipationConfig(),
                RegularSpinConfig = spin,
                FreeSpinConfig = spin,
                GiftSpinConfig = spin
            };
        }

        sealed class GameConfig : IGameConfig
        {
            public IStaticConfig StaticConfig { get; set; }
            public IAnticipationConfig AnticipationConfig { get; set; }
            public ISpinConfig RegularSpinConfig { get; set; }
            public ISpinConfig FreeSpinConfig { get; set; }
            public ISpinConfig GiftSpinConfig { get; set; }
        }

        sealed class StaticConfig : IStaticConfig
        {
            public int[][] SpinedReels { get; set; }
            public int[] ReelsHeight { get; set; }
        }

        sealed class AnticipationConfig : IAnticipationConfig
        {
            public int AnticipatedSpinSpeed { get; set; }
            public int AcceleratedDuration { get; set; }
            public int[][] AnticipationReels { get; set; } = new int[0][];
            public int[] AnticipationIcons { get; set; } = new int[0];
            public int MinIconsForWin { get; set; }
            public int ContinueDurationAnticipating { get; set; }
            public int ContinueDurationNotAnticipating { get; set; }
        }

        sealed class SpinConfig : ISpinConfig
        {
            public int[][] SpinedReels { get; set; }
            public int SpinSpeed { get; set; }
            public bool UseAnticipation { get; set; }
            public int[] Directions { get; set; }
            public int AccelerationDuration { get; set; }
            public int SpinStartDelay { get; set; }
            public int SpinStopDelay { get; set; }
            public int ContinueDuration { get; set; }
            public int NoWinDelay { get; set; }
            public float BlinkDuration { get; set; }
            public int BlinkIterations { get; set; }
            public int[] SymbolReels { get; set; }
        }
    }
}
