// Game server stand-in: the log server the service menu's "Send logs" posts to (TestController, LogSender).
//
// POST /logs/collect, a multipart form: "description" (the device, one line a field) and the log
// files cut in parts "log{file}_{part}". It counts the files and bytes it got and answers with a
// short text naming them, which the game shows in a popup.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http.Headers;

namespace GameServer
{
    public static class LogCollector
    {
        public const string Path = "/logs/collect";

        /// <summary>
        /// The answer to a form read one char a byte (Latin-1), so that a part's length is its
        /// bytes.
        /// </summary>
        public static string Answer(string contentType, string body)
        {
            var boundary = MediaTypeHeaderValue.Parse(contentType ?? "").Parameters
                .FirstOrDefault(p => p.Name == "boundary")?.Value?.Trim('"') ?? throw new FormatException("not a multipart form");
            var files = new SortedDictionary<int, int>();
            var device = "";
            foreach (var part in body.Split("--" + boundary).Skip(1).Where(p => !p.StartsWith("--")))
            {
                var headersEnd = part.IndexOf("\r\n\r\n", StringComparison.Ordinal);
                if (headersEnd < 0)
                    throw new FormatException("a part without headers");
                var disposition = part.Substring(0, headersEnd).Split("\r\n")
                    .FirstOrDefault(h => h.StartsWith("Content-Disposition:", StringComparison.OrdinalIgnoreCase));
                var name = disposition == null ? "" : ContentDispositionHeaderValue.Parse(disposition.Substring(20).Trim()).Name?.Trim('"') ?? "";
                var content = part.Substring(headersEnd + 4, part.Length - headersEnd - 6);
                var file = name.StartsWith("log") ? name.Substring(3).Split('_')[0] : null;
                if (name == "description")
                    device = content.Split('\n')[0];
                else if (int.TryParse(file, out var index))
                    files[index] = (files.TryGetValue(index, out var bytes) ? bytes : 0) + content.Length;
            }
            return $"Received {files.Count} log file(s), {files.Values.Sum()} bytes, from {device}: " +
                string.Join(", ", files.Select(f => $"log{f.Key} {f.Value} bytes"));
        }
    }
}
