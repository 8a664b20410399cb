/*
 * Uploads log byte arrays to a URL as one multipart form POST and returns the server's reply text.
 * A "description" field comes first, then each log split into parts of at most 8192 bytes, in file
 * order and then offset order. Any exception, whether from the request or from reading the reply,
 * is returned as a "Log sending failed:" message instead of being thrown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;

namespace BrivaRix.Common.Managers.Test
{
    public class LogSender
    {
        private readonly string _url;
        private const int MaxChunkSize = 8192;

        public LogSender(string url)
        {
            _url = url;
        }

        public async Task<string> SendLogs(IList<byte[]> logs, string description)
        {
            try
            {
                using (var client = new HttpClient())
                {
                    var content = new MultipartFormDataContent();

                    content.Add(new StringContent(description), "description");

                    for (int fileIndex = 0; fileIndex < logs.Count(); fileIndex++)
                    {
                        var log = logs[fileIndex];
                        for (int chunkStart = 0; chunkStart < log.Length; chunkStart += MaxChunkSize)
                        {
                            int chunkLength = Math.Min(MaxChunkSize, log.Length - chunkStart);
                            // Each part is named by file index and chunk number. For example, a
                            // 20000-byte log at index 1 gives log1_0 and log1_1 of 8192 bytes and
                            // log1_2 of 3616 bytes. An empty log adds no part, and an empty list
                            // sends only the description.
                            content.Add(new ByteArrayContent(log, chunkStart, chunkLength), "log" + fileIndex + "_" + chunkStart / MaxChunkSize);
                        }
                    }

                    var response = await client.PostAsync(_url, content);

                    var result = await response.Content.ReadAsStringAsync();

                    return result;
                }
            }
            catch (Exception e)
            {
                return "Log sending failed:" + Environment.NewLine + e.Message;
            }
        }
    }
}
