using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Evtero;
using Evtero.Graphics;
using Evtero.MVC;
using Evtero.SceneV2.Widgets;

namespace Slots.Common.Cache
{
    /// <summary>
    /// The pictures of a list's items (avatars) as sprite sheets, kept for the items last asked for,
    /// up to the cache size. An item asked for that has none yet is requested together with the
    /// items of its page (RequestData); each picture transferred in becomes its sheet on the game
    /// thread, and DataChanged names the item that got it. An item whose picture did not come keeps
    /// none and is not requested again until the cache is flushed.
    /// </summary>
    public class CachedLayer : System.IDisposable
    {
        private readonly IPlatform _platform;
        private readonly IPageCreator _pageCreator;
        private readonly int _cacheSize;
        private readonly Dictionary<Index, SpriteFrameSheet> _sheets = new Dictionary<Index, SpriteFrameSheet>();
        // Most recently asked for first.
        private readonly LinkedList<Index> _used = new LinkedList<Index>();
        private readonly HashSet<Index> _requested = new HashSet<Index>();
        private CancellationTokenSource _cancellation = new CancellationTokenSource();

        public CachedLayer(IPlatform platform, IPageCreator pageCreator, IDataConsumer dataConsumer, int cacheSize)
        {
            _platform = platform;
            _pageCreator = pageCreator;
            _pageCreator.DataContainer = dataConsumer;
            _cacheSize = cacheSize;
        }

        /// <summary>
        /// Asks the owner to transfer the pictures of the context's items.
        /// </summary>
        public event System.Action<TransferContext<Image>> RequestData = delegate { };

        public event System.Action<Index> DataChanged = delegate { };

        public event System.Action CacheFlushed = delegate { };

        /// <summary>
        /// The item's picture, or null while it has none.
        /// </summary>
        public SpriteFrameSheet GetData(Index index)
        {
            SpriteFrameSheet sheet;
            if (_sheets.TryGetValue(index, out sheet))
            {
                _used.Remove(index);
                _used.AddFirst(index);
                return sheet;
            }

            if (!_requested.Contains(index))
            {
                Request(index);
            }

            return null;
        }

        /// <summary>
        /// Drops every picture; the items are asked again.
        /// </summary>
        public void FlushCache()
        {
            Clear();
            CacheFlushed();
        }

        public void Dispose()
        {
            Clear();
        }

        private void Request(Index index)
        {
            var page = _pageCreator.GetPage(index).Where(i => !_sheets.ContainsKey(i) && !_requested.Contains(i)).ToList();
            if (page.Count == 0)
            {
                return;
            }

            _requested.UnionWith(page);
            var context = new TransferContext<Image>(page, _cancellation.Token);
            context.Transfered += (image, i) => OnGameThread(() => Keep(context, image, i));
            context.EndingTransfer += () => OnGameThread(() => _requested.ExceptWith(page));
            RequestData(context);
        }

        /// <summary>
        /// The image belongs to the transfer, so its texture is made before this returns.
        /// </summary>
        private void Keep(TransferContext<Image> context, Image image, Index index)
        {
            if (context.CancellationToken.IsCancellationRequested || _sheets.ContainsKey(index))
            {
                return;
            }

            SpriteFrameSheet sheet = null;
            if (image != null)
            {
                int width = image.GetWidth(), height = image.GetHeight();
                var texture = _platform.GraphicsDevice.CreateTexture<Texture2D>(image.GetFormat(), width, height, image.PremultipliedAlpha);
                texture.SetData(image.GetData());
                sheet = new SpriteFrameSheet(texture, new[] { new SpriteFrame(new Rectangle(0, 0, width, height), new Point(0, 0), width, height) });
                sheet.AddReference();
            }

            _requested.Remove(index);
            _sheets[index] = sheet;
            _used.AddFirst(index);
            while (_used.Count > _cacheSize)
            {
                var oldest = _used.Last.Value;
                _used.RemoveLast();
                _sheets[oldest].Release();
                _sheets.Remove(oldest);
            }

            if (sheet != null)
            {
                DataChanged(index);
            }
        }

        private void Clear()
        {
            _cancellation.Cancel();
            _cancellation = new CancellationTokenSource();
            foreach (var sheet in _sheets.Values)
            {
                sheet.Release();
            }

            _sheets.Clear();
            _used.Clear();
            _requested.Clear();
        }

        /// <summary>
        /// Textures are made and the lists changed on the game thread only.
        /// </summary>
        private void OnGameThread(System.Action action)
        {
            var gameThread = _platform.GameThreadEnvironment.SynchronizationContext;
            if (gameThread == null)
            {
                action();
                return;
            }

            gameThread.Send(_ => action(), null);
        }
    }
}
