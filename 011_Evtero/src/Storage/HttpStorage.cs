using System;
using System.Net.Http;
using System.IO;
using System.IO.Compression;
using System.Collections.Generic;

namespace Evtero.Storage {
  public class HttpStorage : IFileStorage {
    readonly HttpClient _client;

    public HttpStorage() : this("", 5) {}

    public HttpStorage(string baseUrl, double timeout) {
      BaseUrl = baseUrl;
      Timeout = timeout;
      RootDirectory = string.Empty;
      _client = new HttpClient();
      _client.Timeout = System.Threading.Timeout.InfiniteTimeSpan;
    }

    public string RootDirectory { get; set; }

    public string BaseUrl { get; set; }

    public double Timeout { get; set; }

    public Stream OpenStream(string assetPath) {
      try {
        var uri = CreateUri(assetPath);
        // The timeout is read again on every call, so changing Timeout affects later requests made
        // through this client.
        // The response is buffered fully into memory so the caller gets a seekable stream that
        // stays valid after the network stream is closed.
        using(var cts = new System.Threading.CancellationTokenSource(TimeSpan.FromSeconds(Timeout)))
        using(var response = _client.GetAsync(uri, HttpCompletionOption.ResponseHeadersRead, cts.Token).Result)
        using(var memoryStream = response.EnsureSuccessStatusCode().Content.ReadAsStreamAsync().Result) {
          var stream = new MemoryStream();
          memoryStream.CopyTo(stream);
          stream.Position = 0;
          return stream;
        }
      } catch(Exception) {
        return null;
      }
    }

    public bool StreamExists(string name) {
      var uri = CreateUri(name);

      try {
        // A HEAD request checks existence without downloading the body; any non-2xx status or
        // error counts as missing.
        using(var cts = new System.Threading.CancellationTokenSource(TimeSpan.FromSeconds(Timeout)))
        using(var response = _client.SendAsync(new HttpRequestMessage(HttpMethod.Head, uri), cts.Token).Result) {
          return response.IsSuccessStatusCode;
        }
      }
      catch {
        return false;
      }
    }

    public string GetDirectoryName(string path) {
      return Path.GetDirectoryName(path);
    }

    public string GetAssetName(string path) {
      return Path.GetFileName(path);
    }

    public string CombinePath(string path1, string path2) {
      return Path.Combine(path1, path2);
    }

    public void Dispose() {
      _client.Dispose();
    }

    public IFileStorage CreateSubStorage(string directory) {
      // The sub storage gets its own HttpClient, so it must be disposed separately from this one.
      return new HttpStorage(BaseUrl, Timeout){
        RootDirectory = Path.Combine(RootDirectory, directory)
      };
    }

    /// <summary>
    /// Get all of the entries at the current storage location.
    /// </summary>
    public StorageEntry[] GetEntries() {
      throw new NotSupportedException();
    }

    System.Uri CreateUri(string assetPath) {
      string path = Path.Combine(RootDirectory, assetPath);
      return new Uri(new Uri(BaseUrl), new Uri(path, UriKind.Relative));
    }
  }
}
