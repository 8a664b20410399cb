// Game server stand-in: a machine's reels, lines, paytable and features as its package's slot/config.json gives them, and the spins and bonus picks played on them.
using System;
using System.Linq;
using System.Text.Json.Nodes;

namespace GameServer
{
    public class SlotMachine
    {
        public readonly int Id;
        public readonly string Folder;
        public readonly int Reels, Rows;
        public readonly int KindInRow;      // how many of a kind in a row make its five of a kind
        public readonly int[][] Strips;     // [reel][position]
        public readonly int[][] Lines;      // [line][reel] = row
        public readonly long[][] Pays;      // [symbol][in a row - 1] = times the line bet
        public readonly long[] Bets;
        public readonly int BonusRounds;
        public readonly long[] BonusPicks;  // times the bet a pick may hold
        // What enough of a symbol win: the bonus game, free spins, re-spins, a scatter's pay (null: none).
        public readonly Feature Bonus, FreeSpins, ReSpins, Scatter;
        // Its package's config (MachinePackages.Config).
        public readonly JsonNode Config;

        public SlotMachine(int id, string folder)
        {
            Id = id;
            Folder = folder;
            var config = Config = MachinePackages.Config(id, folder);
            Reels = (int)config["reels"];
            KindInRow = (int?)config["kindInRow"] ?? 5;
            Rows = (int)config["rows"];
            Strips = Ints(config["strips"]);
            Lines = Ints(config["lines"]);
            Pays = ((JsonArray)config["pays"]).Select(p => ((JsonArray)p).Select(v => (long)v).ToArray()).ToArray();
            Bets = ((JsonArray)config["bets"]).Select(v => (long)v).ToArray();
            var bonus = config["bonus"];
            Bonus = Feature.Read(config, "bonus");
            FreeSpins = Feature.Read(config, "freeSpins");
            ReSpins = Feature.Read(config, "reSpins");
            Scatter = Feature.Read(config, "scatter");
            BonusRounds = (int)bonus["rounds"];
            BonusPicks = ((JsonArray)bonus["picks"]).Select(v => (long)v).ToArray();
        }

        private static int[][] Ints(JsonNode node) =>
            ((JsonArray)node).Select(a => ((JsonArray)a).Select(v => (int)v).ToArray()).ToArray();

        /// <summary>
        /// The symbols from each reel's stop: the rows that show and the one after them, [reel][row].
        /// </summary>
        public int[][] View(int[] stops) =>
            Enumerable.Range(0, Reels).Select(r =>
                Enumerable.Range(0, Rows + 1).Select(row => Strips[r][(stops[r] + row) % Strips[r].Length]).ToArray()).ToArray();

        public int[] RandomStops(Random random) => Strips.Select(s => random.Next(s.Length)).ToArray();

        /// <summary>
        /// Each line pays for the symbol of its first reel as many in a row from the left as it
        /// has, times the line bet (the bet shared by the lines). Its icons count row * reels + reel.
        /// </summary>
        public JsonArray WinLines(int[][] view, long bet, out long total)
        {
            var lines = new JsonArray();
            total = 0;
            var lineBet = bet / Lines.Length;
            for (var l = 0; l < Lines.Length; l++)
            {
                var line = Lines[l];
                var symbol = view[0][line[0]];
                var count = 1;
                while (count < Reels && view[count][line[count]] == symbol)
                    count++;
                var win = Pays[symbol][count - 1] * lineBet;
                if (win <= 0)
                    continue;
                total += win;
                lines.Add(new JsonObject
                {
                    ["lineIndex"] = l + 1,
                    ["iconsIndexes"] = J.Arr(Enumerable.Range(0, count).Select(r => line[r] * Reels + r)),
                    ["winAmount"] = win,
                });
            }
            return lines;
        }
    }
}
