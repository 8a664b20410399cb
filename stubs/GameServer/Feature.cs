// Game server stand-in: a feature of a machine's package config (slot/config.json), won when enough of one symbol show on its reels.
using System.Linq;
using System.Text.Json.Nodes;

namespace GameServer
{
    /// <summary>
    /// {"symbol", "count", "line", "spins", "pays"}: won when "count" or more of "symbol" show
    /// anywhere on the reels, or on one line when "line" is true; it gives "spins" (free spins or
    /// re-spins) or pays "pays" times the bet.
    /// </summary>
    public class Feature
    {
        public readonly int Symbol, Count, Spins;
        public readonly long Pays;
        public readonly bool OnLine;

        private Feature(JsonNode node)
        {
            Symbol = (int)node["symbol"];
            Count = (int)node["count"];
            OnLine = (bool?)node["line"] ?? false;
            Spins = (int?)node["spins"] ?? 0;
            Pays = (long?)node["pays"] ?? 0;
        }

        /// <summary>The config's feature of that name; null when the machine has none.</summary>
        public static Feature Read(JsonNode config, string name) => config[name] == null ? null : new Feature(config[name]);

        /// <summary>
        /// Where its symbols show (row * reels + reel) when they win it, anywhere or on the line that
        /// holds most of them; null when too few show.
        /// </summary>
        public int[] Won(SlotMachine machine, int[][] view)
        {
            var places = OnLine
                ? machine.Lines.Select(line => Enumerable.Range(0, machine.Reels).Select(r => line[r] * machine.Reels + r))
                    .Select(line => line.Where(p => view[p % machine.Reels][p / machine.Reels] == Symbol).ToArray())
                    .OrderByDescending(line => line.Length).First()
                : Enumerable.Range(0, machine.Rows * machine.Reels).Where(p => view[p % machine.Reels][p / machine.Reels] == Symbol).ToArray();
            return places.Length >= Count ? places : null;
        }
    }
}
