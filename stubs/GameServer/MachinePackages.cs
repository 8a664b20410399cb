// Game server stand-in: the machine packages it serves (each a zip of its folder under Machines/, or of its kind's machine's folder, with the files of Machines/Shared it has no own copy of) and the assets batch list that names them.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.Json.Nodes;

namespace GameServer
{
    public static class MachinePackages
    {
        public const string PackagePath = "/telrania/mobile_assets/machines/";
        public const string MachinesResourceType = "machines";
        public const string ConfigFile = "slot/config.json";

        private static readonly string Root = Path.Combine(AppContext.BaseDirectory, "Machines");
        // Config keys of their own for machines played on their kind's folder: 59 counts three of a
        // kind in a row as its five of a kind (its N of a kind), 74 shows its big and mega wins in
        // its own scene.
        private static readonly Dictionary<int, JsonObject> Own = new Dictionary<int, JsonObject>
        {
            [59] = new JsonObject { ["kindInRow"] = 3 },
            [74] = new JsonObject { ["customWin"] = "slot/popups/win/scene.object" },
        };

        private static readonly Dictionary<int, SlotMachine> Loaded = LoadMachines();
        private static readonly Dictionary<int, byte[]> Zips = new Dictionary<int, byte[]>();

        /// <summary>
        /// The machines with a folder of their own, and every other machine listed played on the
        /// folder of its kind's machine (a plugin's 45's, a reels slot's 38's) under its own id.
        /// </summary>
        private static Dictionary<int, SlotMachine> LoadMachines()
        {
            var machines = Directory.Exists(Root)
                ? Directory.GetDirectories(Root).Where(d => int.TryParse(Path.GetFileName(d), out _))
                    .Select(d => new SlotMachine(int.Parse(Path.GetFileName(d)), d)).ToDictionary(m => m.Id)
                : new Dictionary<int, SlotMachine>();
            foreach (var id in World.MachineIds.Where(id => !machines.ContainsKey(id)))
                if (machines.TryGetValue(World.PluginMachineIds.Contains(id) ? 45 : 38, out var kind))
                    machines[id] = new SlotMachine(id, kind.Folder);
            return machines;
        }

        public static SlotMachine Find(int id) => Loaded.TryGetValue(id, out var machine) ? machine : null;

        /// <summary>
        /// A machine's config, as played and served: its folder's, naming the machine when the folder
        /// is its kind's, with the keys of its own.
        /// </summary>
        public static JsonNode Config(int id, string folder)
        {
            var config = JsonNode.Parse(File.ReadAllText(Path.Combine(folder, ConfigFile)));
            if (Path.GetFileName(folder) != id.ToString())
                config["name"] = World.MachineName(id);
            if (Own.TryGetValue(id, out var own))
                foreach (var key in own)
                    config[key.Key] = key.Value.DeepClone();
            return config;
        }

        public static bool Serves(string path) => path.EndsWith("/getAssetsBatchURL.php") || path.StartsWith(PackagePath) && path.EndsWith(".zip");

        /// <summary>
        /// The batch list names the packages of the resource type asked for (only the machines' are
        /// kept here); a package is its machine's folder zipped, entries named by their path in it,
        /// its config the machine's.
        /// </summary>
        public static byte[] Answer(HttpListenerRequest request, string path, ref int status, ref string type)
        {
            if (path.EndsWith("/getAssetsBatchURL.php"))
            {
                var packages = request.QueryString["resource_type"] == MachinesResourceType
                    ? Loaded.Keys.OrderBy(id => id).Select(id => (JsonNode)new JsonObject
                    {
                        ["gameSubTypeId"] = id,
                        ["name"] = "machine_" + id + ".zip",
                        ["url"] = "http://" + request.Url.Authority + PackagePath + id + ".zip",
                        ["version"] = Version(id),
                        ["size"] = Zip(id).Length,
                    }).ToArray()
                    : new JsonNode[0];
                return Encoding.UTF8.GetBytes(new JsonObject { ["packages"] = new JsonArray(packages) }.ToJsonString());
            }
            if (!int.TryParse(Path.GetFileNameWithoutExtension(path), out var machine) || Find(machine) == null)
            {
                status = 404;
                type = "text/plain";
                return Encoding.UTF8.GetBytes("no such package: " + path);
            }
            type = "application/zip";
            return Zip(machine);
        }

        /// <summary>
        /// A package's version is the time its folder last changed (Unix seconds), so a phone holding
        /// one from before a change is offered the update.
        /// </summary>
        private static int Version(int id) =>
            (int)new DateTimeOffset(Files(Find(id).Folder).Values.Max(File.GetLastWriteTimeUtc)).ToUnixTimeSeconds();

        /// <summary>
        /// A package's files by their path in it: the machine folder's, and those of the shared
        /// folder (the slot's popups every machine shows) it has no own copy of.
        /// </summary>
        private static SortedDictionary<string, string> Files(string folder)
        {
            var files = new SortedDictionary<string, string>(StringComparer.Ordinal);
            foreach (var from in new[] { Path.Combine(Root, "Shared"), folder }.Where(Directory.Exists))
                foreach (var file in Directory.GetFiles(from, "*", SearchOption.AllDirectories))
                    files[Path.GetRelativePath(from, file).Replace('\\', '/')] = file;
            return files;
        }

        private static byte[] Zip(int id)
        {
            lock (Zips)
            {
                if (Zips.TryGetValue(id, out var zip))
                    return zip;
                var machine = Find(id);
                var folder = machine.Folder;
                using (var stream = new MemoryStream())
                {
                    using (var archive = new ZipArchive(stream, ZipArchiveMode.Create, true))
                        foreach (var (name, file) in Files(folder))
                        {
                            if (name != ConfigFile)
                            {
                                archive.CreateEntryFromFile(file, name);
                                continue;
                            }
                            using (var entry = new StreamWriter(archive.CreateEntry(name).Open()))
                                entry.Write(machine.Config.ToJsonString());
                        }
                    return Zips[id] = stream.ToArray();
                }
            }
        }
    }
}
